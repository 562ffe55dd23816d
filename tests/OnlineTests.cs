/*
 * Checks the start-up probe and the Photon room flow. A probe URL answered by Play.AnsweringServer
 * sets the connection pref to 1, and a refused one sets it to 0. The online tests type a room name
 * in Settings Match and create or join it, then read PhotonNetwork.CurrentRoom and the Screen
 * text.
 */
using System.Net;
using System.Net.Sockets;
using Photon.Pun;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class OnlineTests
    {
        [Fact]
        public void AnAnsweredProbeConnectsAndOpensOnlinePlay()
        {
            var play = new Play(null, Play.AnsweringServer());
            // GameObject.Find only returns active objects, so the panel is fetched while still
            // shown and checked again after the probe answers.
            var errorPanel = GameObject.Find("ErrorPanel");
            play.Do("wait 0.1");
            Assert.False(errorPanel.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("connection"));
            Assert.StartsWith("== Menu ==", play.Screen);
            Assert.Contains("\nOnline\n", play.Screen);
        }

        [Fact]
        public void AnUnansweredProbeStartsOffline()
        {
            // Binding port 0 picks a free port; stopping the listener leaves it closed, so the
            // probe's connection is refused.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            string uri = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/";
            closed.Stop();
            var play = new Play(null, uri).Do("wait 0.1");
            Assert.Equal(0, PlayerPrefs.GetInt("connection"));
            Assert.Contains("ErrorPanel", play.Screen);
        }

        [Fact]
        public void ShortRoomNamesShowTheErrorPanel()
        {
            // A three-letter name counts as too short, for both Create and Join.
            var play = Play.Online().Do("click Online", "type abc", "click Create");
            Assert.Contains("ErrorPanel", play.Screen);
            play.Do("click OK");
            Assert.DoesNotContain("ErrorPanel", play.Screen);
            play.Do("click Join");
            Assert.Contains("ErrorPanel", play.Screen);
            Assert.Null(PhotonNetwork.CurrentRoom);
        }

        [Fact]
        public void RoomsAreCreatedForTwoAndJoinedWhileThereIsSpace()
        {
            // Join on a room that does not exist yet stays in the lobby.
            var play = Play.Online().Do("click Online", "type duel", "click Join");
            Assert.StartsWith("== Settings Match ==", play.Screen);

            play.Do("click Create");
            Assert.StartsWith("== batlScen online ==", play.Screen);
            Assert.Equal((1, 2), (PhotonNetwork.CurrentRoom.PlayerCount, PhotonNetwork.CurrentRoom.MaxPlayers));

            // A second Create with the same name fails because the room exists; Join then adds a
            // second player, bringing the count to 2.
            play.Do("click BackToMenu", "click Online", "type duel", "click Create");
            Assert.StartsWith("== Settings Match ==", play.Screen);
            play.Do("click Join");
            Assert.StartsWith("== batlScen online ==", play.Screen);
            Assert.Equal(2, PhotonNetwork.CurrentRoom.PlayerCount);

            // The room is now full at 2 of 2, so this Join stays in the lobby.
            play.Do("click BackToMenu", "click Online", "type duel", "click Join");
            Assert.StartsWith("== Settings Match ==", play.Screen);
            play.Do("click Back");
            Assert.StartsWith("== Menu ==", play.Screen);
        }

        [Fact]
        public void ALobbyWithoutAConnectionMakesNoRoom()
        {
            // Starting straight in the lobby without a probe leaves no connection, so Create stays
            // there.
            var play = new Play("Settings Match").Do("type duel", "click Create");
            Assert.StartsWith("== Settings Match ==", play.Screen);
            Assert.Null(PhotonNetwork.CurrentRoom);
        }

        [Fact]
        public void TheFirstPlayerTakesTheLeftAndTheSecondTheRight()
        {
            // HP2 is chosen offline first, yet the online left castle still shows 100 below.
            var play = Play.Online().Do("click HP2", "click BackToMenu", "click Online", "type duel", "click Create");
            var player = Play.Find<Player>();
            Assert.True(player.view.IsMine && player.enabled);
            Assert.Contains("Players \"in room 1/ 2\"", play.Screen);
            // The creator plays the left side: the right panel is locked and its money text is
            // hidden.
            Assert.DoesNotContain("LockLeft", play.Screen);
            Assert.DoesNotContain("Text (TMP) (1) Money", play.Screen);
            Assert.Contains("LockRight", play.Screen);
            Assert.Contains("HP Left \"100\"", play.Screen);

            // The joining player gets the right side, so the lock and the hidden money move to the
            // left.
            play.Do("click BackToMenu", "click Online", "type duel", "click Join");
            Assert.Contains("Players \"in room 2/ 2\"", play.Screen);
            Assert.DoesNotContain("LockRight", play.Screen);
            Assert.DoesNotContain("Text (TMP) Money", play.Screen);
            Assert.Contains("LockLeft", play.Screen);
        }

        [Fact]
        public void TheOnlineBattleEarnsBuysAndCountsDownAsOffline()
        {
            var play = Play.Online().Do("click SuddenDeath", "click Online", "type duel", "click Create", "wait 3.1");
            var ui = Play.Find<OnlineUI>();
            // After 3.1 s, money has reached 2 and the sudden-death clock reads 00:56, the same as
            // offline.
            Assert.Equal(2, ui.money);
            Assert.Contains("DeathTime \"00:56\"", play.Screen);

            play.Do("key M", "click Limit L", "click Income R", "click Range L", "click Knight L", "click Shielder R");
            // Key M gives each side 100. The left spends 24 on Limit, Range and Knight, giving 76,
            // and the right spends 20 on Income and Shielder, giving 80.
            Assert.Equal((100 - 8 - 12 - 4, 100 - 8 - 12), (ui.money, ui.money1));
            // Limit raises max_money, Income sets the right side's money interval and Range
            // lengthens the gun's reach.
            Assert.Equal((20, 2f, 6f), (ui.max_money, ui.moneyTime1, ui.gunScript.length));
            Assert.Contains("knightLeft(Clone)", play.Screen);
            Assert.Contains("shielderRight(Clone) x=8.1", play.Screen);
        }
    }
}
