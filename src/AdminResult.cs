using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class AdminResult : MonoBehaviour
{
    [SerializeField]
    private GameObject exit; // Окно выхода
    public GameObject border;
    public GameObject text;
    public TMP_Text textResult; // Текст с результатом
    public Enemy Castl;
    public Enemy1 Castl1;
    public AdminResult itog;
    public bool did; // Пала крепость Enemy
    public bool did1; // Пала крепость Enemy1

    void Start()
    {
    }

    void Update()
    {
        if (did && did1) // Обе крепости пали
        {
            // Checked first so that two fallen castles show a draw instead of either side's win.
            ShowResult(Color.white, "DEAD HEAT");
        }
        else if (did1)
        {
            ShowResult(Color.green, "Green Win");
        }
        else if (did)
        {
            ShowResult(Color.red, "Red Win");
        }
    }

    /// <summary>
    /// Runs every frame while a flag is set, so the 1 second Invoke is queued again each frame;
    /// time stops once the first one fires.
    /// </summary>
    private void ShowResult(Color color, string result)
    {
        text.GetComponent<TMP_Text>().color = color;
        textResult.text = result;
        border.SetActive(true);
        GetComponent<AudioSource>().enabled = false;
        // The delay lets the result show for a second of scaled time before the game freezes.
        Invoke("TimeToZero", 1f);
    }

    public void ExitTable() // Пауза и окно выхода
    {
        exit.SetActive(true);
        // Pausing stops scaled timers too, so pending Invoke calls wait until Bask restores the
        // time scale.
        Time.timeScale = 0;
        GetComponent<AudioSource>().volume = 0;
    }

    public void Bask() // Вернуться в игру
    {
        exit.SetActive(false);
        Time.timeScale = 1;
        GetComponent<AudioSource>().volume = 1;
    }

    public void Ok()
    {
        // The pause window and a fallen castle leave time at zero, so it is restored for the menu.
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }

    private void TimeToZero()
    {
        Time.timeScale = 0;
    }
}
