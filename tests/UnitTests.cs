/*
 * Offline battle tests of unit movement, fighting, guns and the end of the match. Each test enters
 * the battle through Play.Battle and advances time with waits. Positions and HP are read straight
 * from scene components: Enemy holds the left castle's hp and Enemy1 the right's hp1. QuietBattle
 * funds both sides and silences both guns, so only units and castles deal damage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class UnitTests
    {
        /// <summary>A battle with both sides rich and both guns quiet, so units meet only each other and the castles.</summary>
        private static Play QuietBattle(string hp = "HP100")
        {
            // Key M gives money for buying; disabling GunScript and GunScript1 stops both castle
            // guns from shooting units.
            var play = Play.Battle(hp).Do("key M");
            Play.Find<GunScript>().enabled = false;
            Play.Find<GunScript1>().enabled = false;
            return play;
        }

        private static int CastleHp(bool right) => right ? Play.Find<Enemy1>().hp1 : Play.Find<Enemy>().hp;

        [Theory]
        [InlineData("Knight L", 1)]
        [InlineData("Knight R", 1)]
        [InlineData("Troll L", 4)]
        [InlineData("Troll R", 4)]
        [InlineData("Shielder L", 7)]
        [InlineData("Shielder R", 7)]
        public void MeleeUnitsWalkToTheEnemyCastleAndStrikeItOnTheirReload(string button, int damage)
        {
            // A left unit attacks the right castle, so a button ending in L selects the right
            // castle's HP.
            bool right = button.EndsWith("L");
            var play = QuietBattle().Do("click " + button, "wait 18");
            // The most recently added clone is the unit just bought.
            var unit = Host.SceneObjects.Last(o => o.name.EndsWith("(Clone)"));
            // After 18 s the unit is standing in front of the enemy castle, at an absolute x
            // between 8 and 8.5.
            Assert.InRange(System.Math.Abs(unit.transform.position.x), 8f, 8.5f);
            int hp = CastleHp(right);
            play.Do("wait 6");
            Assert.InRange(System.Math.Abs(unit.transform.position.x), 8f, 8.5f);
            Assert.True(CastleHp(right) < hp, "no strike in 6 s");
            // The total loss is a whole number of strikes. For a troll hitting for 4, 100 down to
            // 92 is a loss of 8, and 8 % 4 is 0.
            Assert.Equal(0, (100 - CastleHp(right)) % damage);
        }

        [Fact]
        public void UnitsStopAtTheFirstEnemyUnitAndFight()
        {
            var play = QuietBattle().Do("click Knight L", "click Troll R", "wait 7");
            var knight = Play.Find<Knight>();
            var troll = Play.Find<TrollScript1>();
            float gap = troll.transform.position.x - knight.transform.position.x;
            Assert.InRange(gap, 1f, 2.5f);
            play.Do("wait 2");
            // An exactly equal gap two seconds later shows both units have stopped to fight.
            Assert.Equal(gap, troll.transform.position.x - knight.transform.position.x);
            Assert.Equal(2, knight.GetComponent<Enemy>().HP);
            Assert.True(troll.GetComponent<Enemy1>().HP1 < 14);
        }

        [Fact]
        public void AnAllyInFrontHoldsBackTheRightTroll()
        {
            var play = QuietBattle().Do("click Knight L", "click Knight R", "wait 6");
            // Calling ButtonRightTroll directly spawns the right troll without a click.
            Play.Find<UI>().ButtonRightTroll();
            var ally = Play.Find<Knight1>();
            var troll = Play.Find<TrollScript1>();
            // Right-side units walk toward lower x, so +0.8 places the troll just behind its ally.
            troll.transform.position = ally.transform.position + new Vector3(0.8f, 0f, 0f);
            play.Do("wait 2");
            // The troll must still be 0.8 behind after 2 s, compared to 3 decimal places.
            Assert.Equal(ally.transform.position.x + 0.8f, troll.transform.position.x, 3);
        }

        [Theory]
        [InlineData("Elf L")]
        [InlineData("Elf R")]
        public void ArchersStopInRangeAndTheirArrowsHurtTheEnemy(string button)
        {
            bool right = button.EndsWith("L");
            var play = QuietBattle().Do("click " + button, "wait 14");
            var elf = Host.SceneObjects.First(o => o.name.StartsWith("elf"));
            // Archers stop at an absolute x of about 5, short of the castle the melee units reach
            // at about 8.
            Assert.InRange(System.Math.Abs(elf.transform.position.x), 4.5f, 5.5f);
            play.Do("wait 4");
            Assert.InRange(CastleHp(right), 90, 99);
        }

        [Theory]
        [InlineData("Bomber L")]
        [InlineData("Bomber R")]
        public void BombersExplodeOnceAtTheEnemyCastle(string button)
        {
            bool right = button.EndsWith("L");
            var play = QuietBattle().Do("click " + button, "wait 14");
            // The castle is untouched at 14 s, loses 10 by 17 s and is still at 90 at 22 s,
            // showing a single blast; the bomber object is gone afterward.
            Assert.Equal(100, CastleHp(right));
            play.Do("wait 3");
            Assert.Equal(90, CastleHp(right));
            play.Do("wait 5");
            Assert.Equal(90, CastleHp(right));
            Assert.DoesNotContain("bomper", play.Screen);
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(2, true)]
        public void TheGunFiresAtUnitsWithinItsRange(int upgrades, bool firesBy7s)
        {
            var play = Play.Battle().Do("key M");
            // Each Range L click lengthens the left gun's reach; with two, it fires on the
            // approaching knight within 7 s.
            for (int i = 0; i < upgrades; i++) play.Do("click Range L");
            play.Do("click Knight R", "wait 7");
            Assert.Equal(firesBy7s, play.Screen.Contains("shellLeft"));
            play.Do("wait 4");
            // By 11 s the knight is either destroyed or hurt below its HP1 of 6.
            Assert.True(Play.Find<Knight1>() == null || Play.Find<Knight1>().GetComponent<Enemy1>().HP1 < 6);
        }

        [Fact]
        public void KeyAFiresTheRightGunAtOnce()
        {
            var play = Play.Battle().Do("key A");
            Assert.Contains("shellRight", play.Screen);
        }

        [Fact]
        public void DeadUnitsGoASecondLaterAndKeyDKillsEveryUnit()
        {
            var play = QuietBattle().Do("click Knight L", "click Troll R", "click Elf R");
            // Six damage kills the knight, which lingers with its collider off until it is removed
            // after about a second.
            Play.Find<Knight>().GetComponent<Enemy>().TakeDamage(6);
            play.Do("wait 0.5");
            Assert.False(Play.Find<Knight>().GetComponent<CapsuleCollider2D>().enabled);
            play.Do("wait 0.6");
            Assert.Null(Play.Find<Knight>());
            play.Do("key D", "wait 1.1");
            // After key D only components flagged Castle1 remain, so every unit is gone and the
            // right castle stays.
            Assert.DoesNotContain(Play.All<Enemy1>(), u => !u.Castle1);
            Assert.Contains("CastleRight", play.Screen);
        }

        [Fact]
        public void UnitsThatBringACastleToZeroEndTheMatch()
        {
            // HP2 gives a low castle HP, so one troll ends the match within 25 s; the win text
            // shows and timeScale 0 freezes the game.
            var play = QuietBattle("HP2").Do("click Troll L", "wait 25");
            Assert.Contains("\"Green Win\"", play.Screen);
            Assert.Equal(0f, Time.timeScale);
        }
    }
}
