using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EconomyTests
    {
        [Fact]
        public void UnitsCostTheirPriceAndAppearAtTheirSidesStart()
        {
            // M leaves each side 100 to spend; the five unit prices sum to 35, so 65 remains.
            var play = Play.Battle().Do("key M");
            foreach (var unit in new[] { "Knight", "Troll", "Bomber", "Elf", "Shielder" })
                play.Do("click " + unit + " L", "click " + unit + " R");
            var ui = Play.Find<UI>();
            Assert.Equal(100 - 4 - 5 - 7 - 7 - 12, ui.money);
            Assert.Equal(ui.money, ui.money1);
            // Castles are left out of the count; each bought unit stands past 7.5 on its own side.
            Assert.Equal(5, Play.All<Enemy>().Count(u => !u.Castle && u.transform.position.x < -7.5f));
            Assert.Equal(5, Play.All<Enemy1>().Count(u => !u.Castle1 && u.transform.position.x > 7.5f));

            play.Do("click BackToMenu");
            Assert.StartsWith("== Menu ==", play.Screen);
        }

        [Fact]
        public void TooLittleMoneyBuysAndUpgradesNothing()
        {
            var play = Play.Battle().Do("click Knight L", "click Shielder R", "click Limit L", "click Income R", "click Range L");
            var ui = Play.Find<UI>();
            // Start: 1 coin each, cap 15, a coin every 3 s, range 5; nothing here is affordable,
            // so nothing changes.
            Assert.Equal((1, 1, 15, 3f, 5f), (ui.money, ui.money1, ui.max_money, ui.moneyTime1, ui.gunScript.length));
            Assert.Empty(Play.All<Knight>());
            Assert.Empty(Play.All<Shelder1>());
        }

        [Fact]
        public void UpgradesGoInTwoStepsAtTheirPrices()
        {
            // Limit costs 8, then 12, and adds 5 to the cap each time: 100 to 92 to 80, and 15 to
            // 20 to 25.
            var play = Play.Battle().Do("key M", "click Limit L");
            var ui = Play.Find<UI>();
            Assert.Equal((92, 20), (ui.money, ui.max_money));
            play.Do("click Limit L");
            Assert.Equal((80, 25), (ui.money, ui.max_money));
            Assert.Contains("Limit L <limit up> (off)", play.Screen);

            // Income has the same prices and cuts the interval from 3 s to 2 s to 1 s.
            play.Do("click Income R");
            Assert.Equal((92, 2f), (ui.money1, ui.moneyTime1));
            play.Do("click Income R");
            Assert.Equal((80, 1f), (ui.money1, ui.moneyTime1));
            Assert.Contains("Income R <income up> (off)", play.Screen);

            // Range costs 12 a step and adds 1 to the right gun's length1.
            play.Do("click Range R");
            Assert.Equal((68, 6f), (ui.money1, ui.gunScript1.length1));
            play.Do("click Range R");
            Assert.Equal((56, 7f), (ui.money1, ui.gunScript1.length1));
            Assert.Contains("Range R (off)", play.Screen);
        }

        [Fact]
        public void IncomeIsOneCoinPerIntervalUpToTheCap()
        {
            var play = Play.Battle();
            var ui = Play.Find<UI>();
            play.Do("wait 3");
            Assert.Equal(2, ui.money);
            play.Do("key T", "wait 4.5");
            // Money stops at the cap of 15 on both sides.
            Assert.Equal((15, 15), (ui.money, ui.money1));
            Assert.Contains("Text (TMP) Money \"15\"", play.Screen);
        }
    }
}
