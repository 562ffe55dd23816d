/*
 * Spawns this client's networked Player prefab at the world origin when the scene wakes.
 */
using UnityEngine;
using Photon.Pun;

public class GameManage : MonoBehaviour
{
    public GameObject player;

    void Awake()  
    {
        PhotonNetwork.Instantiate("Player", new Vector3(0, 0, 0), Quaternion.identity);
    }
}
