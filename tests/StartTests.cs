/*
 * Starting with no answered probe sets connection to 0 and shows ErrorPanel, and Continue then
 * opens the Menu.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void OfflineStartShowsTheErrorPanelAndContinuesToTheMenu()
        {
            var play = new Play();
            Assert.Contains("ErrorPanel", play.Screen);
            Assert.Equal(0, PlayerPrefs.GetInt("connection"));
            play.Do("click Continue");
            Assert.StartsWith("== Menu ==", play.Screen);
        }
    }
}
