using UnityEngine;
using TMPro;
/// <summary>
/// Right-side counterpart of Enemy: a unit (HP1) or the right castle (hp1), chosen by Castle1.
/// </summary>
public class Enemy1 : MonoBehaviour
{
    public bool OnlineGame;
    [Space]
    public int HP1; //Hit point (тут жизни врагов)
    private Animator anim1;

    public AdminResult itog; //Переменная типа AdminResult, в дальнейшем будет записывать резльтат
    public bool deaf1;

    //Переменные типа int на жизни крепости
    public int hpCastleReal;
    public bool Castle1; // Это крепость?
    public TMP_Text textHP1; // Текст TMP
    public int hp1; // hp Castle

    private void Awake()
    {
        if (!OnlineGame)
        {
            // Both castles read the same key, so offline games start with equal health.
            hp1 = PlayerPrefs.GetInt("SavedIntegerHp");
        }
    }
    private void Start()//Print this once
    {
        //Делим ХП крепости на 2 т.к. именно при 50% HP будет запущена анимация
        hpCastleReal = hp1 / 2;

        anim1 = GetComponent<Animator>(); // Получаем Animator
        if (Castle1) // Если крепость
        {
            textHP1.text = "" + hp1; // У крепости есть ХП
        }
    }

    public void Update()
    {
        if (Castle1)
        {
            // Invoke is queued again every frame while hp1 <= 0, but setting did1 twice does no
            // harm.
            if (hp1 <= 0)
            {
                anim1.SetTrigger("2");
                Debug.Log("DESTROY");
                Invoke("TimeToZero", 1);
            }

            else if (hp1 <= hpCastleReal)
            {
                anim1.SetTrigger("1");
            }
        }
        else if (HP1 <= 0 || Input.GetKeyDown(KeyCode.D)) // Если HP персонажа 0 || Или клавиша D была нажата, то убить персонажа
        {
            // The collider is disabled before the delayed Destroy so the dying unit no longer
            // blocks rays or takes hits.
            GetComponent<CapsuleCollider2D>().enabled = false;
            Destroy(gameObject, 1f);
            anim1.SetTrigger("Die");
        }
    }


    //Это метод, в него передаётся значение урона и он вычитается из количества жизни, всё здесь происходит автоматически
    public void TakeDamage(int damage)
    {
        if (Castle1 == false)
        {
            Debug.Log("АЙ");
            HP1 -= damage;
        }
        else
        {
            hp1 -= damage;

            // The text shows no less than 0, but hp1 can fall below zero under repeated hits.
            if (hp1 >= 0)
            {
                textHP1.text = "" + hp1;
            }
            else // Если hp < 0
            {
                textHP1.text = "0";
            }

            Debug.Log("крепость1");
        }
    }

    private void TimeToZero()
    {
        Time.timeScale = 0;
        // The right castle has fallen, so AdminResult reports a win for the left side.
        itog.did1 = true;
    }
}
