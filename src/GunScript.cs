/*
 * Fires local shells from rayStart on a cooldown while a ray along rayStart's right axis finds
 * something on the enemy layers; AddLength extends that ray by one unit per call, up to 7.
 */
using UnityEngine;
using Photon.Pun;


public class GunScript : MonoBehaviour
{
    public Transform rayStart;
    public float length;
    public GameObject shell;

    public float timeBTW;
    public float reload_timeBTW;
    public LayerMask enemy;

    void Start()
    {
        
    }

    void Update()
    {
        RaycastHit2D hitInfo = Physics2D.Raycast(rayStart.position, rayStart.right, length, enemy);
        if (hitInfo)
        {
            Debug.Log("Hit");
            // The cooldown counts down only on frames where the ray hits, so it pauses while
            // nothing is in range.
            if(reload_timeBTW <= 0)
            {
              // The shell is created as a child of rayStart and only on this client, not through
              // Photon.
              Instantiate(shell, rayStart);
              reload_timeBTW = timeBTW;
            }
            else
            {
                reload_timeBTW -= Time.deltaTime;
            }
        }
    }
    public void AddLength()
    {
        // A length of 5 becomes 6, then 7, and then stays at 7.
        if (!(length >= 7))
        {
            length += 1;
        }
    }
}
