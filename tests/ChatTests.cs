using Photon.Chat.Demo;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ChatTests
    {
        [Fact]
        public void ChannelSelectorsShowTheirChannelInTheChatWindow()
        {
            var play = new Play("DemoChat");
            var selector = GameObject.Find("Channel random").GetComponent<ChannelSelector>();
            Assert.Equal("random", selector.Channel);
            // The selector's channel matches its label, and clicking a selector makes that channel
            // current.
            Assert.Contains("Channel random\nLabel \"random\"", play.Screen);

            play.Do("click Channel general");
            Assert.Contains("CurrentChannel \"general\"", play.Screen);
            play.Do("click Channel random");
            Assert.Contains("CurrentChannel \"random\"", play.Screen);
        }

        [Fact]
        public void TheAppIdCheckerWarnsOnlyWithoutAChatAppId()
        {
            var play = new Play("DemoChat");
            // The warning stays while no chat AppId is set; one short wait after setting one
            // clears it.
            Assert.Contains("Description \"<Color=Red>WARNING:</Color> Please setup a Chat AppId", play.Screen);
            PhotonNetwork.PhotonServerSettings.AppSettings.AppIdChat = "chat-app-id";
            play.Do("wait 0.02");
            Assert.Contains("Description \"\"", play.Screen);

            var checker = Play.Find<ChatAppIdCheckerUI>();
            // Update must not throw when Description is null.
            checker.Description = null;
            checker.Update();
        }

        [Fact]
        public void ChatSettingsCopyThePunSettings()
        {
            // 70000 does not fit a ushort, so the chat port wraps to 70000 - 65536 = 4464.
            var pun = new AppSettings { AppIdChat = "id", AppVersion = "1.0", Port = 70000, Protocol = ConnectionProtocol.Tcp, NetworkLogging = DebugLevel.ALL };
            var chat = pun.GetChatSettings();
            Assert.Equal(("id", "1.0", null, null, (ushort)4464), (chat.AppIdChat, chat.AppVersion, chat.FixedRegion, chat.Server, chat.Port));
            // Protocol fallback ends up on even though it is never set here.
            Assert.Equal((ConnectionProtocol.Tcp, DebugLevel.ALL, true), (chat.Protocol, chat.NetworkLogging, chat.EnableProtocolFallback));

            pun.FixedRegion = "eu";
            pun.Server = "ns.local";
            // Region and server stay null until set on the PUN side, then are copied.
            chat = pun.GetChatSettings();
            Assert.Equal(("eu", "ns.local"), (chat.FixedRegion, chat.Server));
        }
    }
}
