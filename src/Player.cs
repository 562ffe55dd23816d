/*
 * Handles a networked player object. On copies this client does not own, it disables the
 * referenced Player component. On start, it hides one side's lock and money text depending on how
 * many players are in the room.
 */
using UnityEngine;
using Photon.Pun;

public class Player : MonoBehaviour
{
    public PhotonView view;
    public Player player;

    private void Awake()
    {
        if (!view.IsMine)
        {
            player.enabled = false;
        }
    }
    private void Start()
    {
        // GameObject.Find returns only active objects. With one player in the room, LockLeft and
        // "Text (TMP) (1) Money" are hidden; with two, LockRight and "Text (TMP) Money" are
        // hidden.
        if(PhotonNetwork.CurrentRoom.PlayerCount == 1)
        {
            GameObject.Find("LockLeft").SetActive(false);
            GameObject.Find("Text (TMP) (1) Money").SetActive(false);
        }
        else if(PhotonNetwork.CurrentRoom.PlayerCount == 2)
        {
            GameObject.Find("LockRight").SetActive(false);
            GameObject.Find("Text (TMP) Money").SetActive(false);
        }
       
    }
}
