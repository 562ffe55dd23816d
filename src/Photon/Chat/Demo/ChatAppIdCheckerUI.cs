/*
 * Runs every frame, also in edit mode. It shows a red warning in Description while the PUN server
 * settings have no chat app id, and clears the text otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Photon.Chat.Demo
{
    [ExecuteInEditMode]
    public class ChatAppIdCheckerUI : MonoBehaviour
    {
        public Text Description;

        public void Update()
        {
            if (string.IsNullOrEmpty(Photon.Pun.PhotonNetwork.PhotonServerSettings.AppSettings.AppIdChat))
            {
                // Description may be unassigned, so both branches skip the write when it is null.
                if (Description != null)
                {
                    Description.text = "<Color=Red>WARNING:</Color>\nPlease setup a Chat AppId in the PhotonServerSettings file.";
                }
            }
            else
            {
                if (Description != null)
                {
                    Description.text = string.Empty;
                }
            }
        }
    }
}
