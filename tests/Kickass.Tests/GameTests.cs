/*
 * Plays the compiled game in a child dotnet process by typing scripted lines and reading back what
 * it prints and its exit code. Play is the shared path for every test: it starts the process,
 * reads output in the background, writes all input, waits for exit and returns the non-empty
 * lines. OpponentOf takes the opponent's name from the announcement line, and later assertions
 * build their expected lines from that name. Leaving with C is expected to exit with code 1, and a
 * finished fight with code 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Kickass.Tests
{
    /// <summary>
    /// Plays the built game as a player does: typed lines on standard input, printed lines and
    /// exit code read back. Fights last about a hundred rounds at most, so Fight types enough moves
    /// for any of them to end, and a line left over answers "press anykey".
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// Two thousand punch-then-N pairs; the round test asserts that no "Feel yourself" line
        /// appears with N, so N turns down the extra look each round.
        /// </summary>
        private static readonly string Fight = string.Concat(Enumerable.Repeat("P\nN\n", 2000));

        /// <summary>
        /// Tests count exact matches of this line to see how often the menu was shown.
        /// </summary>
        private const string MenuPrompt = "Press I for instruction, Press S to start, Press C to leave";

        private static string[] Play(string input, out int exitCode)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            // Runs the assembly that holds Guys through the dotnet host, so the tests play the
            // same build whose classes they reference.
            start.ArgumentList.Add(typeof(Guys).Assembly.Location);
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.UseShellExecute = false;
            using (Process game = Process.Start(start))
            {
                // Reading starts before any input is written, so a game that fills the output pipe
                // cannot block while the test is still writing.
                Task<string> output = game.StandardOutput.ReadToEndAsync();
                try
                {
                    game.StandardInput.Write(input);
                    // Closing input marks its end; a game that exits early makes this write fail,
                    // which the catch below absorbs.
                    game.StandardInput.Close();
                }
                catch (IOException)
                {
                    // The game left before it read all that was typed.
                }
                game.WaitForExit();
                exitCode = game.ExitCode;
                // Empty entries are dropped, so indexes from the end count only lines with text.
                return output.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private static string OpponentOf(string[] lines)
        {
            // Multiline lets ^ and $ match each line; with no match, Groups[1].Value is an empty
            // string.
            return Regex.Match(string.Join("\n", lines), "^Your opponent (.+) enter the ring$", RegexOptions.Multiline).Groups[1].Value;
        }

        [Fact]
        public void EnteringAsksAgainUntilFOrCAndCLeavesBeforeTheName()
        {
            // "x" and the empty line are refused, so the prompt appears three times; "c" then
            // leaves before a name is asked.
            string[] lines = Play("x\n\nc\n", out int exitCode);
            Assert.Equal(3, lines.Count(l => l.StartsWith("You are entering the ring.")));
            Assert.DoesNotContain("Please enter your name:", lines);
            Assert.Equal(1, exitCode);
        }

        [Fact]
        public void CreatedFighterIsGreetedByNameWithStatsFrom1To99()
        {
            string[] lines = Play("f\nBruce Lee\nC\n", out int exitCode);
            // The three stat lines are expected right after the greeting, in the order of the
            // stats array.
            int hello = Array.IndexOf(lines, "Hello Bruce Lee, here is your stats:");
            string[] stats = { "Strength: ", "Weight: ", "Speed: " };
            for (int i = 0; i < stats.Length; i++)
            {
                Assert.StartsWith(stats[i], lines[hello + 1 + i]);
                Assert.InRange(int.Parse(lines[hello + 1 + i].Substring(stats[i].Length)), 1, 99);
            }
            Assert.Equal(1, exitCode);
        }

        [Fact]
        public void MenuShowsInstructionsOnIStartsOnSAndLeavesOnC()
        {
            // "q" is refused, so the menu shows twice; "i" gives the instructions and the ready
            // prompt, and "x" is refused there, so that prompt also shows twice before F starts.
            string[] instructed = Play("F\nMe\nq\ni\nx\nF\n\n" + Fight, out int exitCode);
            Assert.Equal(2, instructed.Count(l => l == MenuPrompt));
            Assert.Contains("You can also try Dodge(D), which gives you better chance to dodge attack.", instructed);
            Assert.Equal(2, instructed.Count(l => l == "ready? F to start, C to leave."));
            Assert.Contains("Now the fight starts", instructed);
            Assert.Equal(0, exitCode);

            // Leaving from the ready prompt after the instructions also exits with 1.
            Play("F\nMe\nI\nc\n", out exitCode);
            Assert.Equal(1, exitCode);

            // Lowercase "s" starts the fight without printing the instructions.
            string[] started = Play("F\nMe\ns\n\n" + Fight, out exitCode);
            Assert.DoesNotContain(started, l => l.StartsWith("Strength affacts"));
            Assert.Contains("Now the fight starts", started);
            Assert.Equal(0, exitCode);

            // C at the menu means nothing is printed after the menu prompt.
            string[] left = Play("F\nMe\nC\n", out exitCode);
            Assert.Equal(MenuPrompt, left.Last());
            Assert.Equal(1, exitCode);
        }

        [Fact]
        public void OpponentIsNamedFromTheListAndDescribedInBands()
        {
            string[] lines = Play("F\nMe\nS\n\n" + Fight, out int exitCode);
            string name = OpponentOf(lines);
            Assert.Contains(name, new OpponentName().name);
            // Single also requires exactly one description line.
            Assert.Matches("^Your opponent, " + name + " looks (Weak|normal|Strong), (Skinny|normal|Heavy), (Slow|normal|Fast)$",
                lines.Single(l => l.StartsWith("Your opponent, ")));
        }

        [Theory]
        [InlineData("p")]
        [InlineData("U")]
        [InlineData("m")]
        [InlineData("S")]
        [InlineData("j")]
        [InlineData("D")]
        [InlineData("x")]
        public void EachRoundTakesTheMovesAndSaysWhoPunchedAndWhoDodged(string move)
        {
            // The first round is always played, so the move under test opens the fight.
            string[] lines = Play("F\nMe\nS\n\n" + move + "\nN\n" + Fight, out int exitCode);
            // Each "What is your move?" prompt counts as one round.
            string name = OpponentOf(lines);
            int rounds = lines.Count(l => l == "What is your move?");
            // Only the invalid move "x" gets the wrong-move line, and just once.
            Assert.Equal(move == "x" ? 1 : 0, lines.Count(l => l == "Uh oh, Wrong move!"));
            // Every round, including the one with the wrong move, prints the opponent's move code
            // and one outcome for each side's punch.
            Assert.Equal(rounds, lines.Count(l => Regex.IsMatch(l, "^" + name + "'s Move: [PUMSJD]$")));
            Assert.Equal(rounds, lines.Count(l => l == "You punched " + name || l == name + " dodged your punch"));
            Assert.Equal(rounds, lines.Count(l => l == name + " punched you" || l == "You dodgeed " + name + "'s punch"));
            Assert.DoesNotContain(lines, l => l.StartsWith("Feel yourself"));
            Assert.Equal(0, exitCode);
        }

        [Theory]
        [InlineData("F", true, false)]
        [InlineData("L", false, true)]
        [InlineData("fl", true, true)]
        public void AdditionalMoveReportsThePlayerTheOpponentOrBoth(string choice, bool player, bool opponent)
        {
            // One punch, then "y" to the extra look, then the choice; "fl" checks that lowercase
            // and both letters together work.
            string[] lines = Play("F\nMe\nS\n\nP\ny\n" + choice + "\n" + Fight, out int exitCode);
            string name = OpponentOf(lines);
            int prompt = Array.IndexOf(lines, "Feel yourself (F) or look at " + name + " (L), you can have both");
            // The reports are the consecutive lines after the prompt that end in one of the damage
            // bands; the first other line ends them.
            string[] reports = lines.Skip(prompt + 1).TakeWhile(l => Regex.IsMatch(l, " (barely feel anything|nose is wet|disoriented|faint)$")).ToArray();
            Assert.Equal(player, reports.Any(l => l.StartsWith("Me ")));
            Assert.Equal(opponent, reports.Any(l => l.StartsWith(name + " ")));
            // Exactly the chosen reports, with no extras.
            Assert.Equal((player ? 1 : 0) + (opponent ? 1 : 0), reports.Length);
        }

        [Fact]
        public void GameEndsWhenAHealthFallsToZeroWithTheResult()
        {
            // Plays until both fighters have won once, so each side's punches are seen to count.
            string fightLooking = "F\nMe\nS\n\n" + string.Concat(Enumerable.Repeat("P\nY\nFL\n", 2000));
            List<string> results = new List<string>();
            // At most fifty games; it stops once both a win and a loss have been seen, and draws
            // count toward neither.
            for (int game = 0; game < 50 && !(results.Contains("You win") && results.Contains("you lost")); game++)
            {
                string[] lines = Play(fightLooking, out int exitCode);
                string name = OpponentOf(lines);
                // The last line is the leave prompt, so the result is second to last.
                string result = lines[lines.Length - 2];
                Assert.Contains(result, new[] { "You win", "you lost", "drawn" });
                Assert.Equal("press anykey to leave the ring", lines[lines.Length - 1]);
                // The knockout round's reports come just before the result: the fallen are faint.
                if (result != "you lost")
                {
                    // Unless the player lost, the opponent's report, just above the result, must
                    // be faint.
                    Assert.Equal(name + " faint", lines[lines.Length - 3]);
                }
                if (result != "You win")
                {
                    // Unless the player won, the player's report, one line higher, must be faint.
                    Assert.Equal("Me faint", lines[lines.Length - 4]);
                }
                Assert.Equal(0, exitCode);
                results.Add(result);
            }
            // Fails if fifty games never produced one of the two results.
            Assert.Contains("You win", results);
            Assert.Contains("you lost", results);
        }
    }
}
