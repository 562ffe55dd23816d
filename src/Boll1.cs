/*
 * Moves an arrow toward a target given through WhatObject or straight toward negative local x, and
 * deals one point of damage to an Enemy it touches that is tagged EnemyLeft or CastleLeft.
 */
using UnityEngine;

public class Boll1 : MonoBehaviour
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
            // Homing stops inside RelaxDistance; with RelaxDistance 1, the arrow halts once the
            // squared distance is 1 or less.
            if ((Target.position - transform.position).sqrMagnitude > RelaxDistance * RelaxDistance)
            {
                float distanceThisFrame = Speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(
                    transform.position,
                    Target.position,
                    distanceThisFrame );
            }
        } else {
            transform.Translate( new Vector2( speedBull * -1, 0f) * Speed * Time.deltaTime );
            Destroy(gameObject, timeDestroy);
        }

    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        Enemy enemy = collision.GetComponent<Enemy>();
        if (enemy != null)
        {
            if (collision.CompareTag("EnemyLeft") || collision.CompareTag("CastleLeft"))
            {
                enemy.TakeDamage(1);
                // The short delay keeps the arrow visible on contact before it is removed; the
                // collider goes at once, so it hits nothing more.
                GetComponent<Collider2D>().enabled = false;
                Destroy(gameObject, 0.2f);
            }
        }
    }

    /// <summary>
    /// With fly true, Target must be set here before the next Update reads its position.
    /// </summary>
    public void WhatObject(Transform target, bool EnemyFly)
    {
        this.Target = target;
        this.fly = EnemyFly;
    }
}
