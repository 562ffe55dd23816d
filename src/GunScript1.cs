/*
 * Works like the left gun but casts toward world left from rayStart1, spawning shell1 under
 * rayStart1 on a cooldown while the ray hits the enemy layers; AddLength1 grows the ray by one
 * unit up to 7.
 */
using Photon.Pun;
using UnityEngine;

public class GunScript1 : MonoBehaviour
{
    public Transform rayStart1;
    public float length1;
    public GameObject shell1;

    public float timeBTW1;
    public float reload_timeBTW1;
    public LayerMask enemy;

    void Start()
    {
        
    }

    void Update()
    {
        RaycastHit2D hitInfo = Physics2D.Raycast(rayStart1.position, Vector2.left, length1, enemy);
        if (hitInfo)
        {
            Debug.Log("Hit");
            if (reload_timeBTW1 <= 0)
            {
                Instantiate(shell1, rayStart1);
                reload_timeBTW1 = timeBTW1;
            }
            else
            {
                reload_timeBTW1 -= Time.deltaTime;
            }
        }

        // The A key fires at once, with or without a ray hit, and leaves reload_timeBTW1
        // untouched.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Instantiate(shell1, rayStart1);
        }
    }
    public void AddLength1()
    {
        if (!(length1 >= 7))
        {
            length1 += 1;
        }
    }
}
