using UnityEngine;


/// <summary>
/// Left-side troll that walks right and hits right-side targets for 4 damage after a one second
/// windup.
/// </summary>
public class TrollScript : MonoBehaviour
{
    public float range;
    public float speed;
    public Transform point;
    private Animator anim;
    private float sideSpeed;

    private GameObject hitObject;
    private Enemy1 enemy1;

    //Переменные на урон
    public float timeBTW;

    public float reload_timeBTW;


    public bool fire;
    void Awake()
    {
        transform.position = new Vector3(-8.090411f, -1.549712f, 0);
        transform.localScale = new Vector3(0.6077305f, 0.6077305f, 1f);
    }
    void Start()
    {
        anim = GetComponent<Animator>(); //скрипту можно присоединить компонент клипов и поле у данного скрипта принцепиально связывается с аниматором

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // Orders 4 to 23 draw trolls behind every other unit type here.
        spriteRenderer.sortingOrder = Random.Range(4, 24);
    }
    void Update()
    {
        // With no layer mask any collider in front, including allies, stops the troll.
        RaycastHit2D hit = Physics2D.Raycast(point.position, point.right, range);

        if (hit.transform && (hit.transform.CompareTag("EnemyRight") || hit.transform.CompareTag("CastleRight"))) //Это ТЕГ, точнее компонент отвечающий за противников
        {
            speed = 0;
            hitObject = hit.transform.gameObject;
            // The target is cached for the delayed hit and may be destroyed before it lands.
            enemy1 = hitObject.GetComponent<Enemy1>();

            // The cooldown only builds up while a target stays in range.
            if (reload_timeBTW >= timeBTW)
            {
                reload_timeBTW = 0;
                anim.SetTrigger("triger");
                // The 1 second delay matches the troll's slow swing.
                Invoke("GetDamage", 1);  // Отложенный запуск функции, через кол-во вписанных сек запустится функция при ней стрелять и наносить урон
            }
            else
            {
                reload_timeBTW += Time.deltaTime;
                anim.SetBool("walk", false);
            }
        }
        else // Если нет то?
        {
            speed = 1;
            anim.SetBool("walk", true);
            // sideSpeed is 0 until this branch first runs, so a troll that spawns facing a target
            // stays still.
            sideSpeed = 1;
        }

        transform.Translate((speed * Time.deltaTime) * new Vector2(sideSpeed, 0f));
    }
    public void GetDamage()
    {
        // Four damage per hit, between the knight's 1 and the shield unit's 7.
        enemy1.TakeDamage(4);
    }
}
