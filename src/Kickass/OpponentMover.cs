/*
 * Returns one of six move letters at random. Program's opponent switch handles each of these
 * letters.
 */
using System;

namespace Kickass
{
    class OpponentMover
    {
        private string[] move = new string[] { "P", "U", "M", "S", "J", "D" };

        private Random rnd = new Random();
        public string Move()
        {
            // Next excludes its upper bound, so the index runs 0 to 5.
            int index = rnd.Next(0, move.Length);
            return move[index];
        }
    }
}
