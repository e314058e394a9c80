/*
 * Holds a fighter's stats and health, and computes attack and dodge values. Each of these values
 * multiplies a mix of stats by a random factor in [0, 2), so the average is the mix itself.
 * Health() copies weight into health, and DamageAssess later uses that value as the full-health
 * baseline.
 */
using System;

namespace Kickass
{
    public class Guys
    {
        
        public string name;
        
        public int strength;
        
        public int weight;
        
        public int speed;

        public double health;

        private Random rnd = new Random();

        public Guys(string name, int strength, int weight, int speed)
        {
            this.name = name;
            this.strength = strength;
            this.weight = weight;
            this.speed = speed;
        
        }

        public double Health()
        {
            // Health equals weight, so Program's stat rolls give it a range of 1 to 99.
            health = weight;
            return health;
        }

        public double Straight()
        {
            // Example: strength 50 gives damage from 0 up to just under 100.
            return strength * 2 * rnd.NextDouble();
        }

        public double Jab()
        {
            return (strength + (speed * 0.5)) * 2 * rnd.NextDouble();
        }

        public double swing()
        {
            return ((strength * 0.5) + speed) * 2 * rnd.NextDouble();
        }

        public double dodge()
        {
            // The added 20 is outside the random factor, so a dodge roll is never below 20.
            return speed * 2 * rnd.NextDouble() + 20;
        }

        public double upper()
        {
            return (strength + weight * 0.5) * 2 * rnd.NextDouble();
        }

        public double smash()
        {
            return ((strength * 0.5) + weight) * 2 * rnd.NextDouble();
        }
    }
}
