using UnityEngine;

/// <summary>
/// Left-side archer. It walks right until a right-side unit or castle is in range, then shoots on a
/// cooldown.
/// </summary>
public class Elf : MonoBehaviour
{
    public LayerMask enemyLayer;
    public float range;
    public Transform point;
    public Transform spawnBoll;
    private RaycastHit2D hit;
    private Animator anim;
    public float sideSpeed;
    public float speed;

    public float timeBTW;
    public float reload_timeBTW;

    // Стрельба
    public GameObject shellBoll;
    private Boll shell;
    public GameObject boll;

    public bool fly; // Летает ли?

    void Awake()
    {
        // Every instance spawns at the same left-side point, whatever the spawn position given to
        // Instantiate.
        transform.position = new Vector3(-8.090411f, -2.00551f, 0);
        transform.localScale = new Vector3(0.5317641f, 0.5317641f, 1f);
    }

    void Start()
    {
        anim = GetComponent<Animator>(); //скрипту можно присоединить компонент клипов и поле у данного скрипта принцепиально связывается с аниматором

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        // The upper bound is exclusive, so the order is 25 to 43, which keeps archers in their own
        // drawing band.
        spriteRenderer.sortingOrder = Random.Range(25, 44);
    }

    void Update()
    {
        // The ray only sees enemyLayer, so allies on other layers do not block or stop the archer.
        hit = Physics2D.Raycast(point.position, point.right, range, enemyLayer);

        if (hit.transform && (hit.transform.CompareTag("EnemyRight") || hit.transform.CompareTag("CastleRight"))) //Это ТЕГ, точнее компонент отвечающий за противников
        {
            fly = false;
            speed = 0;
            anim.SetBool("Go", false);
            // The cooldown only counts up while a target is in sight, so it keeps its value
            // between fights.
            if (reload_timeBTW >= timeBTW)
            {
                reload_timeBTW = 0;
                speed = 0;
                // The delay lets the attack animation start before the arrow appears.
                Invoke("GetDamage", 0.5f);   // Отложенный запуск функции, через 0,5сек запустится функция при ней стрелять и наносить урон
            }
            else
            {
                reload_timeBTW += Time.deltaTime;
            }
        }
        else
        {
            speed = 1;
            anim.SetBool("Go", true);
        }

        transform.Translate(new Vector2(sideSpeed, 0f) * speed * Time.deltaTime);
    }

    void GetDamage()
    {
        anim.SetTrigger("Atack");

        // The arrow is spawned at spawnBoll, then let go of, so it flies on its own.
        Instantiate(boll, spawnBoll).transform.SetParent(null); //через точку создавай стрелы

        if (fly)
        {
            Instantiate(boll, spawnBoll).transform.SetParent(null);
            Invoke("GetInfo", 0.5f);
        }
    }

    void GetInfo()
    {
        shell = shellBoll.GetComponent<Boll>();
        shell.WhatObject(hit.transform, true);
    }
}
