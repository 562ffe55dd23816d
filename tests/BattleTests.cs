using UnityEngine;
using Xunit;

namespace Tests
{
    public class BattleTests
    {
        [Fact]
        public void CastlesStartWithTheChosenHealthAndFallWithTheResult()
        {
            var play = Play.Battle("HP50");
            Assert.Contains("HP Left \"50\"", play.Screen);
            Assert.Contains("HP Right \"50\"", play.Screen);

            // Enemy1 is the right castle and Enemy the left; the right drops 50 - 20 = 30, while
            // 60 damage on the left stops at 0.
            Play.Find<Enemy1>().TakeDamage(20);
            Play.Find<Enemy>().TakeDamage(60);
            play.Do("wait 0.5");
            Assert.Contains("HP Right \"30\"", play.Screen);
            Assert.Contains("HP Left \"0\"", play.Screen);
            // Half a second after a fall, time still runs; by 1.1 s the result is up and time is
            // frozen.
            Assert.Equal(1f, Time.timeScale);
            play.Do("wait 0.6");
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Play.Find<AdminResult>().did);
            // Going back to the menu must restore the time scale to 1.
            play.Do("click BackToMenu");
            Assert.Equal(1f, Time.timeScale);
        }

        [Theory]
        [InlineData(true, false, "ResultText \"Red Win\" [red]")]
        [InlineData(false, true, "ResultText \"Green Win\" [green]")]
        [InlineData(true, true, "ResultText \"DEAD HEAT\"")]
        public void TheFallenCastlesDecideTheResult(bool leftFalls, bool rightFalls, string result)
        {
            var play = Play.Battle("HP2");
            // The left castle falling gives red the win, and the right green; both falling is a
            // dead heat.
            if (leftFalls) Play.Find<Enemy>().TakeDamage(2);
            if (rightFalls) Play.Find<Enemy1>().TakeDamage(2);
            play.Do("wait 1.2");
            // Adding a newline to both sides makes the match end the line, so a dead heat carries
            // no colour tag.
            Assert.Contains(result + "\n", play.Screen + "\n");
        }

        [Fact]
        public void PauseStopsTimeUntilBackAndOkLeaves()
        {
            var play = Play.Battle().Do("click Pause");
            Assert.Contains("ExitPanel", play.Screen);
            Assert.Equal(0f, Time.timeScale);
            play.Do("wait 5");
            // While paused no income arrives, so money stays at its starting 1.
            Assert.Equal(1, Play.Find<UI>().money);

            play.Do("click Back");
            Assert.DoesNotContain("ExitPanel", play.Screen);
            Assert.Equal(1f, Time.timeScale);
            play.Do("click Pause", "click Ok");
            Assert.StartsWith("== Menu ==", play.Screen);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void SuddenDeathCountsDownAndTheWeakerCastleLoses()
        {
            var play = new Play().Do("click Continue", "click Play", "click SuddenDeath", "click HP50");
            // The clock counts down whole seconds from 00:59, so 2.1 s later it reads 00:57.
            Assert.Contains("DeathTime \"00:59\"", play.Screen);
            play.Do("wait 2.1");
            Assert.Contains("DeathTime \"00:57\"", play.Screen);

            // One point less health is enough for the right castle to lose when time runs out.
            Play.Find<Enemy1>().TakeDamage(1);
            play.Do("wait 58");
            Assert.Contains("DeathTime \"00:00\"", play.Screen);
            Assert.Contains("\"Green Win\"", play.Screen);

            // Choosing a battle without SuddenDeath again shows no clock.
            play.Do("click BackToMenu", "click Play", "click HP50");
            Assert.DoesNotContain("DeathTime", play.Screen);
        }

        [Fact]
        public void SuddenDeathWithEqualHealthIsADeadHeat()
        {
            var play = new Play().Do("click Continue", "click Play", "click SuddenDeath", "click HP50", "wait 60");
            Assert.Contains("\"DEAD HEAT\"", play.Screen);
        }
    }
}
