/*
 * Runs a console fight. After menu prompts, it builds the player and an opponent with random stats
 * and describes the opponent. It then loops through rounds. Each round reads the player's move,
 * draws the opponent's move, rolls a hit check for each side and subtracts damage from local
 * health copies. It can also report conditions through DamageAssess. Once either health drops to
 * zero or below, the loop ends after that round's optional report, and a result line is printed.
 */
using System;
using System.Linq;
using System.Runtime;

namespace Kickass
{
    class Program
    {
        static void Main(string[] args)
        {
            string resp;
            Random rnd = new Random();
            Console.WriteLine("Sam Rowe Presents");
            Console.WriteLine("");
            do
            {
                Console.WriteLine("You are entering the ring. now is time to put your Kungfu skills to use. Press F if you are ready or C to leave");
                // ToUpper lets lowercase input count, and the loop repeats on anything other than
                // F or C.
                resp = Console.ReadLine().ToUpper();

            } while (resp != "F" && resp != "C");
            if (resp == "C")
            {
                // Exit ends the process at once with exit code 1, so nothing after the menu runs.
                System.Environment.Exit(1);
            }
            //character construct
            Console.WriteLine("Please enter your name:");
            // Next(1, 100) yields 1 to 99. The argument order follows the constructor: name,
            // strength, weight, speed.
            Guys player1 = new Guys(Console.ReadLine(),rnd.Next(1,100), rnd.Next(1, 100), rnd.Next(1, 100));

            //introduction of character
            Console.WriteLine("Hello {0}, here is your stats:",player1.name);
            Console.WriteLine("Strength: "+ player1.strength.ToString());
            Console.WriteLine("Weight: " + player1.weight.ToString());
            Console.WriteLine("Speed: " + player1.speed.ToString());
            
            do
            {
                Console.WriteLine("Press I for instruction, Press S to start, Press C to leave");
                resp = Console.ReadLine().ToUpper();
            } while (resp != "I" && resp !="S"&&resp !="C");
            if (resp == "C")
            {
                System.Environment.Exit(1);
            }
            else if (resp == "I")
            {
                Console.WriteLine("Strength affacts all your punch damage, especially your Stright Punch(P)");
                Console.WriteLine("Weight affacts your health. It also affects your Upper Punch(U) and Smash(M)");
                Console.WriteLine("Speed affects your chance to hit and dodge. It also affects your Swing Punch(S) and Jab Punch(J)");
                Console.WriteLine("You can also try Dodge(D), which gives you better chance to dodge attack.");
                Console.WriteLine("You can use feel(F) to assess your health condition and look(L) to assess your opponent's health in additional move section");
                do
                {
                    Console.WriteLine("ready? F to start, C to leave.");
                    resp = Console.ReadLine().ToUpper();
                } while (resp != "F" && resp != "C");
                if (resp=="C")
                {
                    System.Environment.Exit(1);
                    
                }


            }
            //Creating the Opponent
            OpponentName oName = new OpponentName();
            // The opponent is rolled only after the menus, using the same generator as the player.
            Guys opponent= new Guys( oName.Name(),rnd.Next(1, 100), rnd.Next(1, 100), rnd.Next(1, 100));
            //Narrating the Opponents
            string opp = "";
            // Each stat is bucketed: below 25, above 75, or otherwise "normal". A value of exactly
            // 25 or 75 therefore reads as normal.
            if (opponent.strength < 25)
            {
                opp += "Weak, ";
            }
            else if (opponent.strength > 75)
            {
                opp += "Strong, ";
            }
            else
            {
                opp += "normal, ";
            }
            if (opponent.weight < 25)
            {
                opp += "Skinny, ";
            }
            else if (opponent.weight > 75)
            {
                opp += "Heavy, ";
            }
            else
            {
                opp += "normal, ";
            }
            if (opponent.speed < 25)
            {
                opp += "Slow";
            }
            else if (opponent.speed > 75)
            {
                opp += "Fast";
            }
            else
            {
                opp += "normal";
            }

            Console.WriteLine("Your opponent {0} enter the ring", opponent.name);
            // Example: strength 80, weight 10 and speed 50 print "Strong, Skinny, normal".
            Console.WriteLine("Your opponent, " + opponent.name + " looks " + opp);
            Console.WriteLine("Press anykey when you are ready:");
            // ReadLine returns only after Enter is pressed.
            Console.ReadLine();
            
            // These locals take all damage, while each Guys.health keeps the starting value that
            // DamageAssess divides by.
            double opponentHealth = opponent.Health();
            double playerHealth= player1.Health();
            OpponentMover moves = new OpponentMover();
            DamageAssess assess = new DamageAssess();
            bool game = false;

            
            Console.WriteLine("Now the fight starts");
            while (!game){

                Console.WriteLine("What is your move?");
                string move = Console.ReadLine().ToUpper();
                double pAttack=0, oAttack=0;
                // Dodge values default to raw speed, and only a D move replaces them with a
                // dodge() roll.
                double playerDodge = player1.speed;
                double oppDodge = opponent.speed;
                switch (move)
                {
                    case "P":
                        pAttack = player1.Straight();
                        
                        break;
                    case "U":
                        pAttack = player1.upper();
                        
                        break;
                    case "M":
                        pAttack = player1.smash();
                        
                        break;
                    case "S":
                        pAttack = player1.swing();
                        
                        break;
                    case "J":
                        pAttack = player1.Jab();
                        
                        break;
                    case "D":
                        // Dodging raises the player's dodge value but still attacks, for flat
                        // damage equal to speed with no random factor.
                        playerDodge = player1.dodge();
                        pAttack = player1.speed;
                        break;
                    // Unrecognised input still attacks, for flat damage equal to strength.
                    default:
                        Console.WriteLine("Uh oh, Wrong move!");
                        pAttack = player1.strength;
                        
                        break;

                }
                string oMove = moves.Move();
                Console.WriteLine(opponent.name+"'s Move: "+oMove);
                // OpponentMover only yields these six letters, so oAttack is always set here.
                switch (oMove)
                {
                    case "P":
                        oAttack = opponent.Straight();
                        
                        break;
                    case "U":
                        oAttack = opponent.upper();

                        break;
                    case "M":
                        oAttack = opponent.smash();

                        break;
                    case "S":
                        oAttack = opponent.swing();

                        break;
                    case "J":
                        oAttack = opponent.Jab();

                        break;
                    case "D":
                        oppDodge = opponent.dodge();
                        oAttack = opponent.speed;
                        break;
                }

                // The hit check compares the attacker's speed and the defender's dodge value, each
                // scaled by a random factor in [0, 2). Example: speed 60 against an undodged speed
                // 30 compares 0–120 with 0–60, so the player usually lands.
                if ((player1.speed * rnd.NextDouble() * 2) >= (oppDodge * rnd.NextDouble() * 2))
                {
                    Console.WriteLine("You punched " + opponent.name);
                    opponentHealth = opponentHealth - pAttack;
                }
                else
                {
                    Console.WriteLine(opponent.name + " dodged your punch");
                }

                // Both checks run every round, so both fighters can hit and fall in the same
                // round.
                if ((opponent.speed * rnd.NextDouble() * 2) >= (playerDodge * rnd.NextDouble() * 2))
                {
                    Console.WriteLine(opponent.name + " punched you");
                    playerHealth = playerHealth - oAttack;
                }
                else
                {
                    Console.WriteLine("You dodgeed " + opponent.name + "'s punch");
                }

                // Setting game does not stop the round, because the while condition is only tested
                // at the top. The additional-move prompt below still appears once.
                if (playerHealth <= 0)
                {
                    game = true;
                }
                if (opponentHealth <= 0)
                {
                    game = true;
                }

                //Additional move

                Console.WriteLine("Additional Move? (Y)");
                // Any answer other than Y skips the reports.
                resp = Console.ReadLine().ToUpper();
      
                if (resp == "Y")
                {
                    Console.WriteLine("Feel yourself (F) or look at {0} (L), you can have both", opponent.name);
                    resp = Console.ReadLine().ToUpper();
                    // Contains lets one answer such as "FL" request both reports.
                    if (resp.Contains("F"))
                    {
                        // Passes current health against the fighter's starting health, so the
                        // phrase reflects the fraction of health lost.
                        string narrate = assess.ass(playerHealth, player1);
                        Console.WriteLine(player1.name + " " + narrate);
                    }
                    if (resp.Contains("L"))
                    { 
                        string narrate = assess.ass(opponentHealth, opponent);
                        Console.WriteLine(opponent.name + " " + narrate);

                    }

                }
            
            }

            //Game Over state
              if (opponentHealth <= 0 && playerHealth <= 0)
              {
                  // A draw is checked first because both healths can reach zero in the same round.
                  Console.WriteLine("drawn");
              }
              else if (opponentHealth <= 0)
              {
                  Console.WriteLine("You win");

              }
              else if (playerHealth <= 0)
              {
                  Console.WriteLine("you lost");

              }
              Console.WriteLine("press anykey to leave the ring");
            
            // This ReadLine holds the console until Enter before Main returns.
            Console.ReadLine();
           

        }
    }
}
