using UnityEngine;

/// <summary>
/// Right-side mirror of Knight, targeting left-side units and the left castle.
/// </summary>
public class Knight1 : MonoBehaviour
{
    public LayerMask enemyLayer;
    public float range1;
    public float speed1;
    public Transform point1;
    private Animator anim1;
    public float sideSpeed1;

    private GameObject hitObject1;
    private Enemy enemy;

    //Переменные на урон
    public float timeBTW;
    public float reload_timeBTW;
    public bool fire;

    void Awake()
    {
        // The negative x scale flips the sprite to face left from the right spawn point.
        transform.position = new Vector3(8.090411f, -2.00551f, 0);
        transform.localScale = new Vector3(-1.519326f, 1.519326f, 1f);
    }
    void Start()
    {
        anim1 = GetComponent<Animator>(); //скрипту можно присоединить компонент клипов и поле у данного скрипта принцепиально связывается с аниматором

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        spriteRenderer.sortingOrder = Random.Range(63, 84);
    }
    public void Update()
    {
        // Vector2.left is used because the flipped scale leaves the transform's right vector
        // pointing right.
        RaycastHit2D hit = Physics2D.Raycast(point1.position, Vector2.left, range1, enemyLayer);

        if (hit.transform && (hit.transform.CompareTag("EnemyLeft") || hit.transform.CompareTag("CastleLeft"))) //Это ТЕГ, точнее компонент отвечающий за противников
        {
            speed1 = 0;
            hitObject1 = hit.transform.gameObject;
            // This reference is read 0.4 seconds later in GetDamage and may belong to a unit that
            // has since died.
            enemy = hitObject1.GetComponent<Enemy>();

            // The cooldown only accumulates while a target stays in range.
            if (reload_timeBTW >= timeBTW)
            {
                reload_timeBTW = 0;
                anim1.SetTrigger("triger");
                Invoke("GetDamage", 0.4f);
                // Отложенный запуск функции, через кол-во вписанных сек запустится функция при ней стрелять и наносить урон
            }
            else
            {
                reload_timeBTW += Time.deltaTime;
                anim1.SetBool("walk", false);
            }
        }
        else // Если нет то?
        {
            speed1 = 1;
            anim1.SetBool("walk", true);
        }

        // sideSpeed1 is negated so a positive inspector value moves the knight left.
        transform.Translate(speed1 * Time.deltaTime * new Vector2(sideSpeed1 * -1f, 0f));

        // The W key stops movement for one frame; the next Update sets speed1 back to 1 if no
        // enemy is visible.
        if (Input.GetKeyDown(KeyCode.W))
        {
            speed1 = 0;
            anim1.SetBool("Win", true);
        }
    }
    public void GetDamage()
    {
        // One point per hit to the left unit or castle that was last detected.
        enemy.TakeDamage(1);
    }
}
