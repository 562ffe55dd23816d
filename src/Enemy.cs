using UnityEngine;
using TMPro;

/// <summary>
/// Serves both as a left-side unit (HP) and as the left castle (hp), chosen by the Castle flag.
/// </summary>
public class Enemy : MonoBehaviour
{
    public bool OnlineGame;
    [Space]
    public int HP; //Hit point (тут жизни врагов)
    private Animator anim;

    public AdminResult itog; //Переменная типа AdminResult, в дальнейшем будет записывать резльтат
    public bool deaf;

    //Переменные типа int на жизни крепости
    public int hpCastleReal;
    public bool Castle; // Это крепость?
    public TMP_Text textHP; // Текст TMP
    public int hp; // hp Castle

    private void Awake()
    {
        if (!OnlineGame)
        {
            // Offline games take the castle health from PlayerPrefs; GetInt returns 0 when the key
            // is missing.
            hp = PlayerPrefs.GetInt("SavedIntegerHp");
        }
    }
    private void Start()//Print this once
    {
        //Делим ХП крепости на 2 т.к. именно при 50% HP будет запущена анимация
        hpCastleReal = hp / 2;

        anim = GetComponent<Animator>(); // Получаем Animator
        if (Castle) // Если крепость
        {
            textHP.text = "" + hp; // У крепости есть ХП
        }
    }

    public void Update()
    {
        if (Castle)
        {
            if (hp <= 0)
            {
                // While hp stays at or below zero this runs every frame, so the trigger and Invoke
                // are repeated; the result flag is set once the first Invoke fires.
                anim.SetTrigger("2");
                Debug.Log("DESTROY");
                Invoke("TimeToZero", 1);
            }

            else if (hp <= hpCastleReal)
            {
                anim.SetTrigger("1");
            }
        }
        else if (HP <= 0 || Input.GetKeyDown(KeyCode.D)) // Если HP персонажа 0 || Или клавиша D была нажата, то убить персонажа
        {
            // Turning off the collider at once stops arrows and raycasts from hitting a dying unit
            // during the 1 second before removal.
            GetComponent<CapsuleCollider2D>().enabled = false;
            Destroy(gameObject, 1f);
            anim.SetTrigger("Die");
        }
    }


    //Это метод, в него передаётся значение урона и он вычитается из количества жизни, всё здесь происходит автоматически
    public void TakeDamage(int damage)
    {
        if (Castle == false)
        {
            Debug.Log("АЙ");
            HP -= damage;
        }
        else
        {
            hp -= damage;

            // The display is clamped at 0, while hp itself may go negative.
            if (hp >= 0)
            {
                textHP.text = "" + hp;
            }
            else // Если hp < 0
            {
                textHP.text = "0";
            }

            Debug.Log("крепость");
        }
    }

    private void TimeToZero()
    {
        Time.timeScale = 0;
        // This flag makes AdminResult announce that the right side won.
        itog.did = true;
    }
}
