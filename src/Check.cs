using UnityEngine;
using UnityEngine.SceneManagement;

public class Check : MonoBehaviour
{
    public GameObject errorPanel;
    public Connection connection;
    public InternetCheck internetCheck;

    public bool res = false;

    /// <summary>
    /// Starts the probe; InternetCheck writes check.res directly, the callback only logs.
    /// </summary>
    void Awake()
    {
        StartCoroutine(internetCheck.Checking(result =>
        {
            Debug.Log("{GameLog} => [Chek] - Awake - InternetCheck: " + result);
        }));
    }

    void Update()
    {
        // Runs every frame, so before the probe finishes res is false and the error panel shows;
        // it is hidden again once the probe succeeds.
        if (res)
        {
            PlayerPrefs.SetInt("connection", 1);
            errorPanel.SetActive(false);
            connection.gameObject.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("connection", 0);
            errorPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Lets the player go to the menu offline.
    /// </summary>
    public void Continute()
    {
        SceneManager.LoadScene("Menu");
    }
}
