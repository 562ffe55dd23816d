/*
 * Drives a walking bomb unit that moves left and casts a ray ahead from attakckPos. When the ray
 * meets an object tagged CastleLeft, the unit stops, plays Attack and schedules GetDamage after
 * timeBOMB seconds. GetDamage damages each Enemy inside a circle, plays the blast sound, swaps the
 * bomb object for the explosion and destroys the unit two seconds later.
 */
using UnityEngine;


public class SkeletScript1 : MonoBehaviour
{
    public float timeBOMB;
    public bool BOOM;
    bool once;
    public GameObject BomBa1;
    public GameObject Explosion1;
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
    [SerializeField] private GameObject gameKost_1;
    [SerializeField] private GameObject gameKost_2;
    [SerializeField] private GameObject gameKost_3;
    [SerializeField] private GameObject gameKost_4;
    [SerializeField] private GameObject gameKost_5;
    [SerializeField] private GameObject gameKost_6;
    [SerializeField] private GameObject gameKost_7;
    [SerializeField] private GameObject gameKost_8;
    [SerializeField] private GameObject gameKost_9;
    void Awake()
    {
        // Places the unit at a fixed spawn point; the negative x scale mirrors it to face left.
        transform.position = new Vector3(8.090411f, -3.752736f, 0.0f);
        transform.localScale = new Vector3(-0.6077305f, 0.6077305f, 1.0f);
    }
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes the upper bound, so the base is 201..299. The parts get
        // base+5..base+13, so base 250 gives orders 255..263, keeping each unit's parts together
        // in one band.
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

    // Update is called once per frame
    void Update()
    {
        // Moves by -sideSpeed on x, scaled by speed and frame time, so zeroing either value stops
        // the unit.
        transform.Translate(speed * Time.deltaTime * new Vector2(-sideSpeed, 0));
        RaycastHit2D hit = Physics2D.Raycast(attakckPos.position, Vector2.left, length, enemy_castle_Layer);
        if (hit.transform)
        {
            if (hit.transform.CompareTag("CastleLeft"))
            {
                speed = 0;
                sideSpeed = 0;
                anim.SetTrigger("Attack");
                // The Attack trigger is set every frame while the castle is hit, but once makes
                // the collider switch-off and the GetDamage schedule happen a single time.
                if (!once)
                {
                    once = true;
                    GetComponent<CapsuleCollider2D>().enabled = false;
                    Invoke("GetDamage", timeBOMB);
                }
            }
        }
    }
    public void GetDamage()
    {
        Collider2D[] enemies = Physics2D.OverlapCircleAll(attakckPos.position, attackRange, enemy_castle_Layer);
        foreach (Collider2D enemyCollider in enemies)
        {
            // Every collider found on enemy_castle_Layer must carry an Enemy component, because
            // the result is used without a null check.
            enemyCollider.GetComponent<Enemy>().TakeDamage(damage);
        }
        audioSourse.PlayOneShot(audioBoom);
        BomBa1.SetActive(false);
        Explosion1.SetActive(true);
        Destroy(gameObject, 2.0f);
        
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(attakckPos.position, attackRange);
    }
}
