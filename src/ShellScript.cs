/*
 * Moves a shell along its local x axis at speedBull units per second and deals 1 damage to any
 * Enemy1 it touches. It is removed on touching an EnemyRight-tagged collider or after timeDestroy
 * seconds.
 */
using Photon.Pun;
using UnityEngine;

public class ShellScript : MonoBehaviour
{
    public float speedBull;
    public float timeDestroy;

    void Start()
    {
    }

    void Update()
    {
        transform.Translate(new Vector2(speedBull, 0) * Time.deltaTime);
        Destroy(gameObject, timeDestroy);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        Enemy1 enemy1 = collision.GetComponent<Enemy1>();
        if(enemy1 != null)
        {
            enemy1.TakeDamage(1);
        }
        // Colliders with other tags still take the damage if they have Enemy1, but the shell flies
        // on.
        if (collision.CompareTag("EnemyRight"))
        {
            Destroy(gameObject);
        }
    }
}
