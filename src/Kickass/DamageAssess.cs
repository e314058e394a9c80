/*
 * Turns remaining health, as a share of a fighter's stored health, into one of four condition
 * phrases, so Health() must have set that stored value first.
 */
namespace Kickass
{
    public class DamageAssess
    {
        public string ass(double health, Guys who)
        {
            // Example: 30 left of 60 gives 0.5, which fails "> 0.5" and returns "disoriented".
            double rate = health / who.health;
            
            if (rate > 0.75)
            {
                return "barely feel anything";
            }
            else if (rate > 0.5)
            {
                return "nose is wet";
            }
            else if (rate > 0.25)
            {
                return "disoriented";
            }
            else
            {
                return "faint";
            }
        }
    }
}
