/*
 * Creates or joins a Photon room for two players, named by the input field, and loads the online
 * battle scene once this client is inside the room.
 */
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lobby : MonoBehaviourPunCallbacks
{
    public TMP_InputField InputFieldNameRoom;
    public GameObject ErrorPanel;
    public GameObject LoadPanel;

    void Update()
    {
       
    }

    public void CreateRoom()
    {
        // A name needs at least four characters: "abc" opens the error panel, and "abcd" goes
        // ahead.
        if (InputFieldNameRoom.text.Length > 3)
        {
            RoomOptions roomOptions = new RoomOptions();
            roomOptions.MaxPlayers = 2;
            PhotonNetwork.CreateRoom(InputFieldNameRoom.text, roomOptions, null);
        }
        else
        {
            ErrorPanel.SetActive(true);
        }
    }

    public void JoinRoom()
    {
        if (InputFieldNameRoom.text.Length > 3)
        {
            PhotonNetwork.JoinRoom(InputFieldNameRoom.text);
        }
        else
        {
            ErrorPanel.SetActive(true);
        }
    }

    /// <summary>
    /// This runs after JoinRoom and also after a successful CreateRoom, because Photon puts the
    /// creator into the new room.
    /// </summary>
    public override void OnJoinedRoom()
    {
        PhotonNetwork.LoadLevel("batlScen online");
    }
}
