/*
 * Controls a self-destructing walker placed at a fixed spot on the left. It moves along x until a
 * ray from attakckPos finds a CastleRight-tagged object on enemy_castle_Layer. It then stops,
 * plays its attack animation and, once only, schedules an explosion after timeBOMB seconds. The
 * explosion damages each Enemy1 collider within attackRange and removes the walker two seconds
 * later.
 */
using Photon.Pun;
using UnityEngine;

public class SkeletScript : MonoBehaviour
{
    public float timeBOMB;
    public bool BOOM;
    private bool once;
    public GameObject BomBa;
    public GameObject Explosion;

    public AudioClip audioBoom;
    public AudioSource audioSourse;

    public Transform attakckPos;
    public LayerMask enemy_castle_Layer;
    public float attackRange;
    public float length;
    public int damage;

    private Animator anim;

    public Collider2D[] enemy;

    public float speed;
    public float sideSpeed;

    [Space]

    [SerializeField]private GameObject gameKost_1;
    [SerializeField] private GameObject gameKost_2;
    [SerializeField] private GameObject gameKost_3;
    [SerializeField] private GameObject gameKost_4;
    [SerializeField] private GameObject gameKost_5;
    [SerializeField] private GameObject gameKost_6;
    [SerializeField] private GameObject gameKost_7;
    [SerializeField] private GameObject gameKost_8;
    [SerializeField] private GameObject gameKost_9;


    private void Awake()
    {
        // Awake overrides whatever position and scale the spawner gave, so every instance starts
        // at the same spot and size.
        transform.position = new Vector3(-8.090411f, -3.752736f, 0);
        transform.localScale = new Vector3(0.6077305f, 0.6077305f, 1);
    }

    void Start()
    {
        // Integer Random.Range excludes its upper bound, so the base is 201 to 299. The offsets 5
        // to 13 keep the nine parts in a fixed front-to-back order; for example, base 250 gives
        // orders 255 to 263.
        int order = Random.Range(201, 300);
        anim = GetComponent<Animator>();
        gameKost_1.GetComponent<SpriteRenderer>().sortingOrder = order + 8;
        gameKost_2.GetComponent<SpriteRenderer>().sortingOrder = order + 10;
        gameKost_3.GetComponent<SpriteRenderer>().sortingOrder = order + 6;
        gameKost_4.GetComponent<SpriteRenderer>().sortingOrder = order + 13;
        gameKost_5.GetComponent<SpriteRenderer>().sortingOrder = order + 5;
        gameKost_6.GetComponent<SpriteRenderer>().sortingOrder = order + 7;
        gameKost_7.GetComponent<SpriteRenderer>().sortingOrder = order + 12;
        gameKost_8.GetComponent<SpriteRenderer>().sortingOrder = order + 11;
        gameKost_9.GetComponent<SpriteRenderer>().sortingOrder = order + 9;
    }

    void Update()
    {
        // speed times sideSpeed is the x velocity in units per second; both are set to 0 on
        // reaching the castle.
        transform.Translate(speed * Time.deltaTime * new Vector2(sideSpeed, 0));
        RaycastHit2D hitInfo = Physics2D.Raycast(attakckPos.position, attakckPos.right, length, enemy_castle_Layer);

        // hitInfo.transform is null when the ray hits nothing.
        if (hitInfo.transform)
        {
            if (hitInfo.transform.CompareTag("CastleRight"))
            {
                speed = 0;
                sideSpeed = 0;
                anim.SetTrigger("Attack");
                // The Attack trigger is set on every frame of contact. Disabling the collider and
                // scheduling the explosion happen only on the first such frame, because once stays
                // true afterwards.
                if(!once)
                {
                    once = true;
                    // A disabled collider takes no part in physics queries or triggers while the
                    // fuse runs.
                    GetComponent<CapsuleCollider2D>().enabled = false;
                    // Invoke calls the method by name, so GetDamage must keep this exact name.
                    Invoke("GetDamage", timeBOMB);
                }

            }
        }
    }
    public void GetDamage()
    {
        Collider2D[] enemies = Physics2D.OverlapCircleAll(attakckPos.position, attackRange, enemy_castle_Layer);
        foreach (var enemyCollider in enemies)
        {
            // Every collider on enemy_castle_Layer in range is expected to carry Enemy1. An object
            // with several such colliders takes damage once per collider.
            enemyCollider.GetComponent<Enemy1>().TakeDamage(damage);
        }
        audioSourse.PlayOneShot(audioBoom);
        BomBa.SetActive(false);
        Explosion.SetActive(true);
        // The 2-second delay keeps the object alive while the explosion and its sound play.
        Destroy(gameObject, 2f);
    }

    /// <summary>
    /// Editor-only aid that draws the blast radius when the object is selected.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(attakckPos.position, attackRange);
    }
}
