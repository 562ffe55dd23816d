/*
 * Connects to Photon using the project settings on wake and loads the Menu scene once the master
 * server answers.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.SceneManagement;

public class Connection : MonoBehaviourPunCallbacks
{
    private void Awake()
    {
        PhotonNetwork.ConnectUsingSettings();
    }

    public override void OnConnectedToMaster()
    {
        SceneManager.LoadScene("Menu");
    }
}
