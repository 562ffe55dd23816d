/*
 * Moves a left-side melee unit built from eight sprite parts. It walks right until a ray from
 * point meets an object tagged EnemyRight or CastleRight, then stops and strikes that object for
 * seven damage on a cooldown. Update caches the Enemy1 of each target it sees, and GetDamage,
 * invoked one second after the attack trigger, hits whichever Enemy1 was cached last.
 */
using UnityEngine;
public class Shelder : MonoBehaviour
{
    public float range;
    public float speed;
    public Transform point;
    private Animator anim;
    private float sideSpeed;

    private GameObject hitObject;
    private Enemy1 enemy1;

    [SerializeField]
    [Space]
    private GameObject gameKost_1;
    [SerializeField]
    private GameObject gameKost_2;
    [SerializeField]
    private GameObject gameKost_3;
    [SerializeField]
    private GameObject gameKost_4;
    [SerializeField]
    private GameObject gameKost_5;
    [SerializeField]
    private GameObject gameKost_6;


    [SerializeField]
    private GameObject gameKost_7;
    [SerializeField]
    private GameObject gameKost_8;
    //Переменные на урон
    [Space]
    public float timeBTW;

    public float reload_timeBTW;


    public bool fire;
    void Awake()
    {
        transform.position = new Vector3(-8.090411f, -3.828701f, 0);
        transform.localScale = new Vector3(0.4557979f, 0.4557979f, 1f);
    }
    void Start()
    {
        // One base order per unit keeps the eight parts layered together; the integer range gives
        // values from 85 to 199.
        int order = Random.Range(85, 200);
        anim = GetComponent<Animator>(); //скрипту можно присоединить компонент клипов и поле у данного скрипта принцепиально связывается с аниматором

        // Each part adds a fixed offset from 1 to 8: with a base of 100, gameKost_7 draws at 101
        // and gameKost_4 at 108, on top.
        gameKost_1.GetComponent<SpriteRenderer>().sortingOrder = order + 7;
        gameKost_2.GetComponent<SpriteRenderer>().sortingOrder = order + 4;
        gameKost_3.GetComponent<SpriteRenderer>().sortingOrder = order + 5;
        gameKost_4.GetComponent<SpriteRenderer>().sortingOrder = order + 8;
        gameKost_5.GetComponent<SpriteRenderer>().sortingOrder = order + 2;
        gameKost_6.GetComponent<SpriteRenderer>().sortingOrder = order + 3;
        gameKost_7.GetComponent<SpriteRenderer>().sortingOrder = order + 1;
        gameKost_8.GetComponent<SpriteRenderer>().sortingOrder = order + 6;
    }
    void Update()
    {
        // No layer mask is passed, so the nearest collider on the default raycast layers decides;
        // if it lacks the right tags, the unit keeps walking.
        RaycastHit2D hit = Physics2D.Raycast(point.position, point.right, range);

        if (hit.transform && (hit.transform.CompareTag("EnemyRight") || hit.transform.CompareTag("CastleRight"))) //Это ТЕГ, точнее компонент отвечающий за противников
        {
            speed = 0;
            hitObject = hit.transform.gameObject;
            enemy1 = hitObject.GetComponent<Enemy1>();
            anim.SetBool("Go", false);

            if (reload_timeBTW >= timeBTW)
            {
                reload_timeBTW = 0;
                anim.SetTrigger("Atack");
                Invoke("GetDamage", 1);  // Отложенный запуск функции, через кол-во вписанных сек запустится функция при ней стрелять и наносить урон
            }
            else
            {
                reload_timeBTW += Time.deltaTime;
            }
        }
        else // Если нет то?
        {
            speed = 1;
            anim.SetBool("Go", true);
            sideSpeed = 1;
        }

        // The unit moves right at one unit per second while walking and does not move while a
        // target is in view.
        transform.Translate((speed * Time.deltaTime) * new Vector2(sideSpeed, 0f));
    }
    public void GetDamage()
    {
        enemy1.TakeDamage(7);
    }
}
