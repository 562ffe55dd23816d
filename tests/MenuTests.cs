/*
 * Drives the main menu through Play commands and checks two things after each click: the Screen
 * text and the PlayerPrefs values the click stores. Tests share PlayerPrefs and game state, and
 * the assembly disables parallel test runs, so each test sets up what it needs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuChoicesReachTheirScenesAndSettings()
        {
            // With no probe given, the game starts offline, so Continue is needed to get past the
            // start panel.
            var play = new Play().Do("click Continue");
            Assert.Contains("Online [red] (off)", play.Screen);
            // While offline, the Online button leaves the session on the Menu.
            play.Do("click Online");
            Assert.StartsWith("== Menu ==", play.Screen);

            play.Do("click Play");
            Assert.DoesNotContain("MenuPicture", play.Screen);
            play.Do("click SuddenDeath");
            Assert.Equal(1, PlayerPrefs.GetInt("DeathMode"));
            Assert.Contains("SuddenDeath <death pressed>", play.Screen);
            // SuddenDeath toggles, so a second click puts DeathMode back from 1 to 0.
            play.Do("click SuddenDeath");
            Assert.Equal(0, PlayerPrefs.GetInt("DeathMode"));
            Assert.Contains("SuddenDeath <death idle>", play.Screen);

            play.Do("click HP50");
            Assert.Equal(50, PlayerPrefs.GetInt("SavedIntegerHp"));
            Assert.StartsWith("== batlScen ==", play.Screen);
        }

        [Fact]
        public void OnlineButtonIsOnWithAConnectionAndAsksForTheLobby()
        {
            var play = new Play("Menu");
            // The pref is set after the first load, so the menu is loaded again to read it; the
            // wait then refreshes Screen.
            PlayerPrefs.SetInt("connection", 1);
            Host.Load("Menu");
            play.Do("wait 0");
            // A bare Online line, with no marker, shows the button as on.
            Assert.Contains("\nOnline\n", play.Screen);
            play.Do("click Online");
            Assert.StartsWith("== Settings Match ==", play.Screen);
        }

        [Fact]
        public void CraftpixOpensTheSite()
        {
            var play = new Play("Menu");
            var output = new StringWriter();
            var console = Console.Out;
            // Console output is captured to see what the click writes, and the finally block
            // restores it so later tests still print normally.
            Console.SetOut(output);
            try { play.Do("click Craftpix"); }
            finally { Console.SetOut(console); }
            Assert.Contains("open https://craftpix.net/", output.ToString());
        }
    }
}
