using UnityEngine;
using UnityEngine.UI;

namespace Photon.Chat.Demo
{
    /// <summary>
    /// The chat window of the demo; ChannelSelector asks it to show a channel.
    /// </summary>
    public class ChatGui : MonoBehaviour
    {
        public Text CurrentChannelText;

        public void ShowChannel(string channelName)
        {
            this.CurrentChannelText.text = channelName;
        }
    }
}
