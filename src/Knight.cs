using UnityEngine;

/// <summary>
/// Left-side melee unit that walks right and strikes right-side units or the castle after a
/// cooldown.
/// </summary>
public class Knight : MonoBehaviour
{
    public LayerMask enemyLayer;
    public float range;
    public float speed;
    public Transform point;
    private Animator anim;
    public float sideSpeed;

    private GameObject hitObject;
    private Enemy1 enemy1;

    //Переменные на урон
    public float timeBTW;
    public float reload_timeBTW;
    public bool fire;

    void Awake()
    {
        transform.position = new Vector3(-8.090411f, -2.00551f, 0);
        transform.localScale = new Vector3(1.519326f, 1.519326f, 1f);
    }
    void Start()
    {
        anim = GetComponent<Animator>(); //скрипту можно присоединить компонент клипов и поле у данного скрипта принцепиально связывается с аниматором

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        // The order range 63 to 83 draws knights above archers and trolls.
        spriteRenderer.sortingOrder = Random.Range(63, 84);

    }
    public void Update()
    {
        // The ray only sees enemyLayer, so blocking and targeting ignore friendly units.
        RaycastHit2D hit = Physics2D.Raycast(point.position, point.right, range, enemyLayer);

        if (hit.transform && (hit.transform.CompareTag("EnemyRight") || hit.transform.CompareTag("CastleRight"))) //Это ТЕГ, точнее компонент отвечающий за противников
        {
            speed = 0;
            hitObject = hit.transform.gameObject;
            // The target is cached now; GetDamage uses it 0.4 seconds later, even if the target
            // has been destroyed by then.
            enemy1 = hitObject.GetComponent<Enemy1>();

            // The cooldown only counts up while an enemy is in range.
            if (reload_timeBTW >= timeBTW)
            {
                reload_timeBTW = 0;
                anim.SetTrigger("triger");
                // The delay lines the damage up with the hit frame of the attack animation.
                Invoke("GetDamage", 0.4f);  // Отложенный запуск функции, через кол-во вписанных сек запустится функция при ней стрелять и наносить урон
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
        }

        // Translate runs before the W check, so the win pose stops movement only from the next
        // frame.
        transform.Translate(new Vector2(sideSpeed, 0f) * speed * Time.deltaTime);

        // Pressing W sets speed to 0, but the next Update sets it back to 1 if no enemy is in
        // sight.
        if (Input.GetKeyDown(KeyCode.W))
        {
            speed = 0;
            anim.SetBool("Win", true);
        }
    }
    public void GetDamage()// Для того, чтоб тригер+деф запускались одновременно, нам нужна функция, с помощью функции мы можем контролировать время 
    {
        // Deals one point of damage to whichever Enemy1 was last seen in range.
        enemy1.TakeDamage(1);
    }
}
