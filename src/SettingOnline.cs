/*
 * Returns to the Menu scene when its button handler is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingOnline : MonoBehaviour
{
    public void BackOnMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
