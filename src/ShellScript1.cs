/*
 * Moves a shell along its local x axis at speedBull1 units per second and deals 1 damage to any
 * Enemy it touches. It is removed on touching an EnemyLeft-tagged collider or after timeDestroy1
 * seconds.
 */
using Photon.Pun;
using UnityEngine;

public class ShellScript1 : MonoBehaviour
{
    public float speedBull1;
    public float timeDestroy1;


    void Start()
    {
        
    }

    void Update()
    {
        transform.Translate(new Vector2(speedBull1, 0) * Time.deltaTime);
        Destroy(gameObject, timeDestroy1);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        Enemy enemy = collision.GetComponent<Enemy>();
        if (enemy != null)
        {
            enemy.TakeDamage(1);
        }
        // A collider with any other tag still takes the damage if it has Enemy, but the shell
        // keeps flying.
        if (collision.CompareTag("EnemyLeft"))
        {

            Destroy(gameObject);
        }
    }
}
