/*
 * Runs a two-player match economy. Left money and right money1 each grow by one every moneyTime
 * seconds up to a cap, and button handlers spend it to spawn units at that side's spawn point or
 * to buy upgrades. Upgrades raise the cap, shorten the income interval or lengthen the gun through
 * GunScript, in fixed steps with rising prices. Start uses the DeathMode preference loaded in
 * Awake to show or hide the sudden-death object, and Update refreshes the money labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class UI : MonoBehaviour
{
    public bool bool_SuddenDeath;
    public float moneyTime = 3f;
    public float moneyTime1 = 3f;
    public int max_money = 15;
    public int max_money1 = 15;
    private int tap_money = 8;
    private int tap_money1 = 8;
    private int tap_money_limit = 8;
    private int tap_money_limit1 = 8;
    public int DeathMode;
    [SerializeField] private GameObject obj_DeathMode;
    public AudioSource managerSource;
    public AudioClip BoostUP;
    public Sprite limitSpr;
    public GameObject limitButton;
    public GameObject limitButton1;
    private Image limitImage;
    private Image limitImage1;
    public Sprite moneySpr;
    public GameObject moneyButton;
    public GameObject moneyButton1;
    public GameObject rangeButton;
    public GameObject rangeButton1;
    public Transform spawnEnemyLeft;
    public Transform spawnEnemyRight;
    public GunScript gunScript;
    public GunScript1 gunScript1;
    /// <summary>
    /// Counts range purchases for the left gun; SetLength increases it and Update reads it.
    /// </summary>
    private int maxBoost = 0;
    private int maxBoost1 = 0;
    public int money;
    public int money1;
    public TMP_Text textMoney;
    public TMP_Text textMoney1;
    public GameObject knightLeft;
    public GameObject knightRight;
    public GameObject trollLeft;
    public GameObject trollRight;
    public GameObject bomperLeft;
    public GameObject bomperRight;
    public GameObject elfLeft;
    public GameObject elfRight;
    public GameObject shielderLeft;
    public GameObject shielderRight;
    private void Awake()
    {
        // Read in Awake, before Start resets the stored value to 0, so the mode applies only to
        // this one load of the scene.
        DeathMode = PlayerPrefs.GetInt("DeathMode");

    }
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("DeathMode", 0);
        if (DeathMode == 1)
        {
            obj_DeathMode.SetActive(true);
        }
        else
        {
            obj_DeathMode.SetActive(false);
        }
        // Time.timeScale is global, so this restores normal speed if the previous scene left it
        // changed.
        Time.timeScale = 1;
        StartCoroutine(AddMoney());
        StartCoroutine(AddMoney1());
        limitImage = limitButton.GetComponent<Image>();
        limitImage1 = limitButton1.GetComponent<Image>();
    }
    void Update()
    {
        // Key shortcuts: M sets both purses to 100, and T drops both income intervals to 0.1
        // seconds.
        if (Input.GetKeyDown(KeyCode.M))
        {
            money = 100;
            money1 = 100;
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            moneyTime = 0.1f;
            moneyTime1 = 0.1f;
        }

        textMoney.text = "" + money;
        textMoney1.text = "" + money1;
        // Checked every frame, so the range button turns off within a frame of the second
        // purchase.
        if (maxBoost >= 2)
        {
            rangeButton.GetComponent<Button>().interactable = false;

        }
        if (maxBoost1 >= 2)
        {
            rangeButton1.GetComponent<Button>().interactable = false;
        }
    }
    IEnumerator AddMoney()
    {
        while (true)
        {
            // Income pauses while money is at or above max_money, and any amount above the cap
            // (such as 100 from the M key) is kept. The wait reads moneyTime on each pass, so an
            // upgrade takes effect after the current wait.
            if (money < max_money)
            {
                money++;
            }
            yield return new WaitForSeconds(moneyTime);
        }
    }
    IEnumerator AddMoney1()
    {

        while (true)
        {
            if (money1 < max_money1)
            {
                money1++;
            }
            yield return new WaitForSeconds(moneyTime1);
        }
    }
    /// <summary>
    /// Two-step cap upgrade. The first step costs 8 and lifts max_money from 15 to 20; the second
    /// costs 12, lifts it to 25 and disables the button. For example, money 9 with cap 15 becomes
    /// money 1 with cap 20. After the second step neither branch matches, so later calls do
    /// nothing.
    /// </summary>
    public void SetLimit()
    {
        if (money >= tap_money_limit)
        {
            if (max_money == 15)
            {
                managerSource.PlayOneShot(BoostUP);
                limitImage.sprite = limitSpr;
                tap_money_limit = 12;
                money -= 8;
                max_money = 20;
            }
            else if (max_money == 20)
            {
                managerSource.PlayOneShot(BoostUP);
                limitButton.GetComponent<Button>().interactable = false;
                money -= 12;
                max_money = 25;
                tap_money_limit = 100;
            }
        }
    }
    /// <summary>
    /// Same two steps as SetLimit, applied to the right side's money1 and max_money1.
    /// </summary>
    public void SetLimit1()
    {
        if (money1 >= tap_money_limit1)
        {
            if (max_money1 == 15)
            {
                managerSource.PlayOneShot(BoostUP);
                limitImage1.sprite = limitSpr;
                tap_money_limit1 = 12;
                money1 -= 8;
                max_money1 = 20;
            }
            else if (max_money1 == 20)
            {
                managerSource.PlayOneShot(BoostUP);
                limitButton1.GetComponent<Button>().interactable = false;
                money1 -= 12;
                max_money1 = 25;
                tap_money_limit1 = 100;
            }
        }
    }
    /// <summary>
    /// Two-step income upgrade. Paying 8 cuts moneyTime from 3 to 2 seconds, then paying 12 cuts it
    /// to 1 and disables the button. The exact float comparisons match because only whole steps
    /// change the value here; once the T key has set 0.1, neither step matches.
    /// </summary>
    public void SetMoneyTime()
    {
        if (money >= tap_money)
        {
            if (moneyTime == 3)
            {
                if (moneyTime >= 1)
                {
                    managerSource.PlayOneShot(BoostUP);
                    moneyButton.GetComponent<Image>().sprite = moneySpr;
                    tap_money = 12;
                    money -= 8;
                    moneyTime -= 1;
                }
            }
            else if (moneyTime == 2)
            {
                if (moneyTime >= 1)
                {
                    managerSource.PlayOneShot(BoostUP);
                    moneyButton.GetComponent<Button>().interactable = false;
                    money -= 12;
                    moneyTime -= 1;
                    tap_money = 100;
                }

            }
        }
    }

    /// <summary>
    /// Right-side copy of SetMoneyTime, using money1, tap_money1 and moneyTime1.
    /// </summary>
    public void SetMoneyTime1()
    {
        if (money1 >= tap_money1)
        {
            if (moneyTime1 == 3)
            {
                if (moneyTime1 >= 1)
                {
                    managerSource.PlayOneShot(BoostUP);
                    moneyButton1.GetComponent<Image>().sprite = moneySpr;
                    tap_money1 = 12;
                    money1 -= 8;
                    moneyTime1 -= 1;
                }
            }
            else if (moneyTime1 == 2)
            {
                if (moneyTime1 >= 1)
                {
                    managerSource.PlayOneShot(BoostUP);
                    moneyButton1.GetComponent<Button>().interactable = false;
                    money1 -= 12;
                    moneyTime1 -= 1;
                    tap_money1 = 100;

                }

            }
        }
    }
    /// <summary>
    /// Each purchase costs 12 and calls AddLength on the left gun, for up to three purchases
    /// counted by maxBoost.
    /// </summary>
    public void SetLength()
    {
        if (money >= 12 && maxBoost < 3)
        {
            managerSource.PlayOneShot(BoostUP);
            maxBoost += 1;
            money -= 12;
            gunScript.AddLength();
        }
    }
    /// <summary>
    /// Right-side copy of SetLength, using money1, maxBoost1 and AddLength1.
    /// </summary>
    public void SetLength1()
    {
        if (money1 >= 12 && maxBoost1 < 3)
        {
            managerSource.PlayOneShot(BoostUP);
            maxBoost1 += 1;
            money1 -= 12;
            gunScript1.AddLength1();
        }
    }
    /// <summary>
    /// Each spawn button checks the side's money and subtracts a fixed price: knight 4, troll 5,
    /// bomper and elf 7, shielder 12.
    /// </summary>
    public void ButtonLeftKnight()
    {
        if (money >= 4)
        {
            Instantiate(knightLeft, spawnEnemyLeft.position, Quaternion.identity);
            money -= 4;
        }

    }

    /// <summary>
    /// Right-side spawns spend money1 and appear at spawnEnemyRight.
    /// </summary>
    public void ButtonRightKnight()
    {
        if (money1 >= 4)
        {
            Instantiate(knightRight, spawnEnemyRight.position, Quaternion.identity);
            money1 -= 4;
        }
    }
    public void ButtonLeftTroll()
    {
        if (money >= 5)
        {
            Instantiate(trollLeft, spawnEnemyLeft.position, Quaternion.identity);
            money -= 5;
        }
    }
    public void ButtonRightTroll()
    {
        if (money1 >= 5)
        {
            Instantiate(trollRight, spawnEnemyRight.position, Quaternion.identity);
            money1 -= 5;
        }
    }
    public void ButtonLeftBomper()
    {
        if (money >= 7)
        {
            Instantiate(bomperLeft, spawnEnemyLeft.position, Quaternion.identity);
            money -= 7;
        }
    }
    public void ButtonRightBomper()
    {
        if (money1 >= 7)
        {
            Instantiate(bomperRight, spawnEnemyRight.position, Quaternion.identity);
            money1 -= 7;
        }
    }
    public void ButtonLeftElf()
    {
        if (money >=7)
        {
            Instantiate(elfLeft, spawnEnemyLeft.position, Quaternion.identity);
            money -= 7;
        }
    }
    public void ButtonRightElf()
    {
        if (money1 >= 7)
        {
            Instantiate(elfRight, spawnEnemyRight.position, Quaternion.identity);
            money1 -= 7;
        }
    }
    public void ButtonLeftShielder()
    {
        if (money >= 12)
        {
            Instantiate(shielderLeft, spawnEnemyLeft.position, Quaternion.identity);
            money -= 12;
        }
    }
    public void ButtonRightShielder()
    {
        if (money1 >= 12)
        {
            Instantiate(shielderRight, spawnEnemyRight.position, Quaternion.identity);
            money1 -= 12;
        }
    }
    /// <summary>
    /// Resets the global time scale before loading Menu so the change does not carry into the next
    /// scene.
    /// </summary>
    public void BackToMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }
}
