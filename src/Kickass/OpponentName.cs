/*
 * Picks a random opponent name from a public list. The exclusive upper bound of Next keeps the
 * index inside the array.
 */
using System;

namespace Kickass
{
    public class OpponentName
    {
        private Random rnd = new Random();
        public string[] name = new string[] {"Matino","Evan","Vladimir","Mclean","Ip","Alan", "Hiro"};
        public string Name()
        {
            int index = rnd.Next(0, name.Length);
            return name[index];
        }
    }
}
