/*
 * Drives a right-side ranged unit that walks until a leftward ray finds an object tagged EnemyLeft
 * or CastleLeft, then halts and fires arrows on a cooldown. Update chooses between walking and
 * stopping and counts the cooldown. GetDamage spawns arrows half a second after a shot is due, and
 * GetInfo hands the last hit to the Boll on shellBoll.
 */
using UnityEngine;

public class Elf1 : MonoBehaviour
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
        transform.position = new Vector3(8.090411f, -2.00551f, 0);
        // The negative x scale mirrors the sprite so it faces left.
        transform.localScale = new Vector3(-0.5317641f, 0.5317641f, 1f);
    }

    void Start()
    {
        anim = GetComponent<Animator>(); //скрипту можно присоединить компонент клипов и поле у данного скрипта принцепиально связывается с аниматором

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        // The integer Random.Range excludes its maximum, so the order falls between 25 and 43.
        spriteRenderer.sortingOrder = Random.Range(25, 44);
    }

    void Update()
    {
        hit = Physics2D.Raycast(point.position, Vector2.left, range, enemyLayer);

        if (hit.transform && (hit.transform.CompareTag("EnemyLeft") || hit.transform.CompareTag("CastleLeft"))) //Это ТЕГ, точнее компонент отвечающий за противников
        {
            fly = false;
            speed = 0;
            anim.SetBool("Go", false);
            // The cooldown grows only while a target is in view; with timeBTW 1, about one second
            // of such frames passes between shots.
            if (reload_timeBTW >= timeBTW)
            {
                reload_timeBTW = 0;
                speed = 0;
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

        // Translate works in local space, which follows rotation but not the negative scale, so
        // the sign of sideSpeed alone sets the direction.
        transform.Translate(new Vector2(sideSpeed, 0f) * speed * Time.deltaTime);
    }

    void GetDamage()
    {
        anim.SetTrigger("Atack");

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
