/*
 * Moves an arrow either toward a target or straight along its local x axis, and deals one point of
 * damage to an Enemy1 it touches that is tagged EnemyRight or CastleRight. WhatObject picks the
 * mode and target, and Update moves the arrow each frame.
 */
using UnityEngine;

public class Boll : MonoBehaviour
{
    private Transform Target;
    public float Speed;
    [UnityEngine.Tooltip("Как близко приближаться к Target")]
    public float RelaxDistance;
    public bool fly;
    public float speedBull;
    public float timeDestroy;
    void Update()
    {
        if (fly)
        {
            // Squared distances avoid a square root: with RelaxDistance 0.5 the arrow stops once
            // its squared distance to Target is 0.25 or less.
            if ((Target.position - transform.position).sqrMagnitude > RelaxDistance * RelaxDistance)
            {
                float distanceThisFrame = Speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(
                    transform.position,
                    Target.position,
                    distanceThisFrame );
            }
        } else {
            transform.Translate( new Vector2( speedBull, 0f) * Speed * Time.deltaTime );
            // This is scheduled every frame, so the earliest call removes the arrow timeDestroy
            // seconds after its first straight-flight frame.
            Destroy(gameObject, timeDestroy);
        }

    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        Enemy1 enemy = collision.GetComponent<Enemy1>();
        if (enemy != null)
        {
            if (collision.CompareTag("EnemyRight") || collision.CompareTag("CastleRight"))
            {
                enemy.TakeDamage(1);
                // The 0.2 second delay lets the arrow visibly reach the target before it
                // disappears; its collider goes at once, so it hits nothing more.
                GetComponent<Collider2D>().enabled = false;
                Destroy(gameObject, 0.2f);
            }
        }
    }

    public void WhatObject(Transform target, bool EnemyFly)
    {
        this.Target = target;
        this.fly = EnemyFly;
    }
}
