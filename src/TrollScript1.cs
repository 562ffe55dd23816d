/*
 * Controls a right-side melee unit. It walks left until a leftward ray from point1 finds an
 * EnemyLeft or CastleLeft target. It then stands and attacks every timeBTW seconds of contact,
 * each attack dealing 4 damage one second after the animation trigger.
 */
using Photon.Pun;
using UnityEngine;


public class TrollScript1 : MonoBehaviour
{
    public float range1;
    public float speed1;
    public Transform point1;
    private Animator anim1;
    private float sideSpeed1;
    private GameObject hitObject1;
    private Enemy enemy;

    public float timeBTW;
    public float reload_timeBTW;
    public bool fire;

    private void Awake()
    {
        // Fixed spawn pose; the negative x scale mirrors the sprite to face left.
        transform.position = new Vector3(8.090411f, -1.549712f, 0);
        transform.localScale = new Vector3(-0.6077305f, 0.6077305f, 1);
    }
    void Start()
    {
        anim1 = GetComponent<Animator>();

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // The integer range gives a random order from 4 to 23, so overlapping units draw in varied
        // order.
        spriteRenderer.sortingOrder = Random.Range(4, 24);
    }

    void Update()
    {
        // With no layer mask, the first collider of any kind on the ray decides. A hit with any
        // other tag changes nothing, and the unit keeps its last speed.
        RaycastHit2D hitInfo = Physics2D.Raycast(point1.position, Vector2.left, range1);
        if (hitInfo.transform)
        {
            if (hitInfo.transform.CompareTag("EnemyLeft") || hitInfo.transform.CompareTag("CastleLeft"))
            {
                speed1 = 0;
                hitObject1 = hitInfo.transform.gameObject;
                enemy = hitObject1.GetComponent<Enemy>();
                // reload_timeBTW grows only during contact. With timeBTW 2, one attack fires and
                // then about 2 seconds of contact pass before the next.
                if (reload_timeBTW >= timeBTW)
                {
                    reload_timeBTW = 0;
                    anim1.SetTrigger("triger");
                    // GetDamage runs a second later against whatever enemy is stored then, which
                    // later frames may have replaced.
                    Invoke("GetDamage",1f);         
                }
                else
                {
                    anim1.SetBool("walk", false);
                    reload_timeBTW += Time.deltaTime;
                }
            }
        }
        else 
        {
            speed1 = 1f;
            // sideSpeed1 starts at 0, so the unit does not move until a frame without any ray hit
            // sets it to 1.
            sideSpeed1 = 1;
            anim1.SetBool("walk", true);
        }
        // Negating sideSpeed1 moves the unit left at speed1 units per second.
        transform.Translate(speed1 * Time.deltaTime * new Vector2(sideSpeed1 * -1, 0));
    }
    public void GetDamage()
    {
        enemy.TakeDamage(4);
    }
}
