/*
 * Drives the main menu. The online button is enabled only when the stored connection flag is 1.
 * The chosen starting HP and the DeathMode toggle go into PlayerPrefs before the scene is
 * switched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Menu : MonoBehaviour 
{
    public GameObject imgMenu;
    public GameObject ButtonOnline;

    public GameObject imgSettings;

    private bool OnePush = true;
    public GameObject DeathButton;

    public int DeathMode;

    public Sprite buttonIdle;
    public Sprite buttonPress;


    private void Awake()
    {
        // Check writes this flag every frame. A missing key reads as 0, so the button then starts
        // disabled and red.
        if (PlayerPrefs.GetInt("connection") == 1)
        {
            ButtonOnline.GetComponent<Button>().interactable = true;
            ButtonOnline.GetComponent<Graphic>().color = new Color(255f, 255f, 255f, 255f);
        }
        else if (PlayerPrefs.GetInt("connection") == 0)
        {
            ButtonOnline.GetComponent<Button>().interactable = false;
            ButtonOnline.GetComponent<Graphic>().color = Color.red;
        }
    }

    /// <summary>
    /// This only hides the menu image and loads no scene.
    /// </summary>
    public void Load_batlScen()
    {
       imgMenu.SetActive(false);
    }

    public void Online()
    {
        SceneManager.LoadScene("Settings Match");
    }

    /// <summary>
    /// Each HP button stores the starting health (100, 50 or 2) under SavedIntegerHp and then loads
    /// batlScen.
    /// </summary>
    public void Hp100()
    {
        imgSettings.SetActive(false);
        PlayerPrefs.SetInt("SavedIntegerHp", 100);
        SceneManager.LoadScene("batlScen");
    }

    public void Hp50()
    {
        imgSettings.SetActive(false);
        PlayerPrefs.SetInt("SavedIntegerHp", 50);
        SceneManager.LoadScene("batlScen");
    }

    public void Hp2()
    {
        imgSettings.SetActive(false);
        PlayerPrefs.SetInt("SavedIntegerHp", 2);
        SceneManager.LoadScene("batlScen");
    }

    public void DethMode()
    {

        // OnePush resets to true each time the menu loads, so the first press always stores 1.
        // OnlineUI clears the key when its scene starts, which keeps the sprite and the stored
        // value in step.
        if (OnePush)
        {
            PlayerPrefs.SetInt("DeathMode", 1);
            DeathButton.GetComponent<Image>().sprite = buttonPress;
            OnePush = false;
        }
        else
        {
            PlayerPrefs.SetInt("DeathMode", 0);
            DeathButton.GetComponent<Image>().sprite = buttonIdle;
            OnePush = true;
        }
    }
    public void GoToCraftpixURL()
    {
        // Opens a fixed web page in the system browser.
        Application.OpenURL("https://craftpix.net/");
    }
}
