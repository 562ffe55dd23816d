/*
 * Drives a right-side melee unit built from eight sprite parts. It walks toward negative x until a
 * ray from point meets an object tagged EnemyLeft or CastleLeft, then stops and deals seven damage
 * to that object's Enemy on a cooldown. The Enemy found each frame is cached, and GetDamage,
 * invoked one second after the attack trigger, strikes the one cached last.
 */
using UnityEngine;
public class Shelder1 : MonoBehaviour
{
    public float range;
    public float speed;
    public Transform point;
    private Animator anim;
    private float sideSpeed;

    private GameObject hitObject;
    private Enemy enemy;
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
        transform.position = new Vector3(8.090411f, -3.828701f, 0);
        // The negative x scale mirrors the sprite so it faces left.
        transform.localScale = new Vector3(-0.4557979f, 0.4557979f, 1f);
    }
    void Start()
    {
        anim = GetComponent<Animator>(); //скрипту можно присоединить компонент клипов и поле у данного скрипта принцепиально связывается с аниматором
        // A shared random base from 85 to 199 keeps the parts drawn together as one unit among the
        // others.
        int order = Random.Range(85, 200);

        // Offsets from 1 to 8 fix the layering of the parts: with a base of 150, gameKost_7 sits
        // lowest at 151 and gameKost_4 highest at 158.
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
        RaycastHit2D hit = Physics2D.Raycast(point.position, point.right, range);

        if (hit.transform && (hit.transform.CompareTag("EnemyLeft") || hit.transform.CompareTag("CastleLeft"))) //Это ТЕГ, точнее компонент отвечающий за противников
        {
            speed = 0;
            hitObject = hit.transform.gameObject;
            enemy = hitObject.GetComponent<Enemy>();
            anim.SetBool("Go", false);

            // With timeBTW 2, roughly two seconds of target-in-view frames pass between strikes;
            // the count is not reset when the target leaves.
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

        // sideSpeed is negated so the unit walks toward negative x at one unit per second.
        transform.Translate((speed * Time.deltaTime) * new Vector2(sideSpeed * -1f, 0f));
    }
    public void GetDamage()
    {
        enemy.TakeDamage(7);
    }
}
