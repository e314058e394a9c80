/*
 * Checks game classes directly, without running the process: damage bands, the range of each
 * move's roll, the opponent's move codes and name choice.
 */
using System.Linq;
using System.Reflection;
using Xunit;

namespace Kickass.Tests
{
    public class RulesTests
    {
        [Theory]
        [InlineData(61, "barely feel anything")]
        [InlineData(60, "nose is wet")]
        [InlineData(41, "nose is wet")]
        [InlineData(40, "disoriented")]
        [InlineData(21, "disoriented")]
        [InlineData(20, "faint")]
        [InlineData(0, "faint")]
        [InlineData(-5, "faint")]
        public void DamageAssessBandsHealthAgainstFullHealthFromWeight(double health, string expected)
        {
            Guys fighter = new Guys("Me", 50, 80, 50);
            // Full health of 80 puts the bands at 60, 40 and 20 (three quarters, half, a quarter),
            // each bound falling into the lower band: 60 gives "nose is wet", not "barely feel
            // anything".
            Assert.Equal(80, fighter.Health());
            Assert.Equal(expected, new DamageAssess().ass(health, fighter));
        }

        [Theory]
        [InlineData("Straight", 0, 80)]
        [InlineData("Jab", 0, 90)]
        [InlineData("swing", 0, 60)]
        [InlineData("upper", 0, 150)]
        [InlineData("smash", 0, 180)]
        [InlineData("dodge", 20, 40)]
        public void EachMoveRollsFromItsFloorUpToTwiceItsWeightedStats(string move, double low, double high)
        {
            Guys fighter = new Guys("Me", 40, 70, 10);
            // Each move is looked up by its exact method name and invoked with no arguments;
            // unboxing to double needs the method to return double.
            MethodInfo roll = typeof(Guys).GetMethod(move);
            // 2000 rolls per move, so both ends of the range are likely to be reached.
            double[] hits = Enumerable.Range(0, 2000).Select(i => (double)roll.Invoke(fighter, null)).ToArray();
            Assert.All(hits, hit => Assert.InRange(hit, low, high));
            // Near both ends, so a move rolling from another stat sum is caught.
            Assert.InRange(hits.Min(), low, low + (high - low) * 0.1);
            // For Straight, 0 to 80, the smallest roll must be at most 8 and the largest at least
            // 72.
            Assert.InRange(hits.Max(), high - (high - low) * 0.1, high);
        }

        [Fact]
        public void OpponentMoverGivesEveryCodeOfProgramsSwitchAndNoOther()
        {
            OpponentMover mover = new OpponentMover();
            // 1000 moves must yield exactly these six codes, no more and no fewer.
            Assert.Equal(new[] { "D", "J", "M", "P", "S", "U" }, Enumerable.Range(0, 1000).Select(i => mover.Move()).Distinct().OrderBy(c => c));
        }

        [Fact]
        public void OpponentNameCanPickEveryNameTheLastIncluded()
        {
            OpponentName names = new OpponentName();
            // Every listed name must come up within 1000 picks; a name listed twice would make the
            // sorted lists differ, since Distinct drops the repeat.
            Assert.Equal(names.name.OrderBy(n => n), Enumerable.Range(0, 1000).Select(i => names.Name()).Distinct().OrderBy(n => n));
        }
    }
}
