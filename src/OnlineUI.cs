/*
 * Runs the coin economy and unit spawning for both sides of an online match. The unsuffixed money,
 * cap and upgrade fields serve the left side, and their twins ending in 1 serve the right. Two
 * coroutines started in Start add one coin per interval up to each side's cap. Button handlers
 * spend coins on three upgrade ladders or on networked unit spawns. Update redraws the coin counts
 * and the room size every frame. DeathMode is copied from PlayerPrefs in Awake and the key is
 * cleared in Start, so the choice applies to one match only.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class OnlineUI : MonoBehaviour
{
    // Счетчик игроков
    public TMP_Text players;

    [Space]
    // Настройка sudden death
    public bool bool_SuddenDeath;
    public int DeathMode;


    /// <summary>
    /// Start shows this object only when DeathMode is 1.
    /// </summary>
    [SerializeField] private GameObject obj_DeathMode;

    public AudioSource managerSource;
    public AudioClip BoostUP;

    public Sprite limitSpr;
    public GameObject limitButton;
    public GameObject limitButton1;
    /// <summary>
    /// Cached in Start from the limit buttons so that SetLimit and SetLimit1 can swap their
    /// sprites.
    /// </summary>
    Image limitImage;
    Image limitImage1;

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
    /// Counts range upgrades bought per side. SetLength accepts purchases while the count is below
    /// 3, and Update disables the matching button once it reaches 2.
    /// </summary>
    private int maxBoost = 0;
    private int maxBoost1 = 0;

    /// <summary>
    /// Coins per side, raised by the AddMoney coroutines and lowered by every purchase.
    /// </summary>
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


    void Awake()
    {
        // Read in Awake, before Start clears the key, so the value set in the menu carries into
        // this scene.
        DeathMode = PlayerPrefs.GetInt("DeathMode");
    }

    void Start()
    {
        // Cleared so that a later match starts with DeathMode 0 unless the menu toggle is pressed
        // again.
        PlayerPrefs.SetInt("DeathMode", 0);


        if (DeathMode == 1)
        {
            obj_DeathMode.SetActive(true);
            
        }
        else
        {
             obj_DeathMode.SetActive(false);

        }
        // Time.timeScale is global and persists across scene loads, so this undoes any earlier
        // pause; the coin timers depend on it.
        Time.timeScale = 1f;


        // Both loops run until this object is disabled or destroyed.
        StartCoroutine(AddMoney());
        StartCoroutine(AddMoney1());

        limitImage = limitButton.GetComponent<Image>();
        limitImage1 = limitButton1.GetComponent<Image>();
    }

    /// <summary>
    /// Reads PhotonNetwork.CurrentRoom every frame, so the client must already be inside a room;
    /// with one player the text reads "in room 1/ 2".
    /// </summary>
    void Update()
    {
        // Счетчик Online
        players.text = "in room " + PhotonNetwork.CurrentRoom.PlayerCount.ToString() + "/ 2";

        // Чит деньги 100
        if (Input.GetKeyDown(KeyCode.M))
        {
            // Gives both sides 100 coins, above any cap; AddMoney then adds nothing until spending
            // brings a side below its cap.
            money = 100;
            money1 = 100;
        }

        //TapTime
        if (Input.GetKeyDown(KeyCode.T))
        {
            // Sets both intervals to 0.1 s. SetMoneyTime only acts on intervals of exactly 3 or 2,
            // so its upgrades do nothing after this.
            moneyTime = 0.1f;
            moneyTime1 = 0.1f;
        }

        // Appending an empty string turns the int into its decimal text.
        textMoney.text = money + "";
        textMoney1.text = money1 + "";

        // Кнопки
        if(maxBoost >= 2)
        {
            rangeButton.GetComponent<Button>().interactable = false;
        }

        if (maxBoost1 >= 2)
        {
            rangeButton1.GetComponent<Button>().interactable = false;
        }
    }


    /// <summary>
    /// Seconds between coins per side. SetMoneyTime steps it 3, then 2, then 1, and each loop reads
    /// it afresh, so a change takes effect after the current wait.
    /// </summary>
    public float moneyTime = 3;
    public float moneyTime1 = 3;



    /// <summary>
    /// Coin cap per side, which SetLimit raises from 15 to 20 to 25.
    /// </summary>
    public int max_money = 15;
    public int max_money1 = 15;

    /// <summary>
    /// Price of the next interval upgrade: 8, then 12, and 100 after the last tier.
    /// </summary>
    int tap_money = 8;
    int tap_money1 = 8;

    /// <summary>
    /// Price of the next cap upgrade, following the same steps of 8, 12 and 100.
    /// </summary>
    int tap_money_limit = 8;
    int tap_money_limit1 = 8;

    IEnumerator AddMoney()
    {
        // Увеличение денег если деньги меньше максимальных денег
        while (true)
        {
            // Coins are added only while below the cap, so this coroutine never lifts coins past
            // max_money.
            if (money < max_money)
            {
                money++;
            }
            // WaitForSeconds uses scaled time, so a timeScale of 0 stops income.
            yield return new WaitForSeconds(moneyTime);
        }
    }

    IEnumerator AddMoney1()
    {
        // Увеличение денег если деньги меньше максимальных денег
        while (true)
        {
            if (money1 < max_money1)
            {
                money1++;
            }
            yield return new WaitForSeconds(moneyTime1);
        }
    }

    
    // Денежные методы
    public void SetLimit()
    {
        // Лимит денег
        if (money >= tap_money_limit)
        {
                // The tier is chosen by the current cap. For example, 10 coins at cap 15 pays 8,
                // leaving 2, sets the cap to 20 and the next price to 12. With 12 or more coins,
                // the second tier pays 12, sets the cap to 25 and disables the button. At cap 25
                // neither branch matches, so later calls do nothing.
                if (max_money == 15)
                {
                    managerSource.PlayOneShot(BoostUP);
                    limitImage.sprite = limitSpr;
                    tap_money_limit = 12;
                    money = money - 8;
                    max_money = 20;
                }
                else if (max_money == 20)
                {
                    managerSource.PlayOneShot(BoostUP);
                    limitButton.GetComponent<Button>().interactable = false;
                    money = money - 12;
                    max_money = 25;
                    tap_money_limit = 100;
                }
        }
    }
    public void SetLimit1()
    {
        // Лимит денег
        if (money1 >= tap_money_limit1)
        {
            // Same two tiers for the right side's cap, using the fields ending in 1.
            if (max_money1 == 15)
            {
                managerSource.PlayOneShot(BoostUP);
                limitImage1.sprite = limitSpr;
                tap_money_limit1 = 12;
                money1 = money1 - 8;
                max_money1 = 20;
            }
            else if (max_money1 == 20)
            {
                managerSource.PlayOneShot(BoostUP);
                limitButton1.GetComponent<Button>().interactable = false;
                money1 = money1 - 12;
                max_money1 = 25;
                tap_money_limit1 = 100;
            }
        }
    }


 

    public void SetMoneyTime()
    {


        // Время пополнения денег
        if (money >= tap_money)
        {
            // The exact float comparison holds because the interval only moves in whole steps from
            // 3. For example, 9 coins at 3 s pays 8, leaving 1 coin, a 2 s interval and a price of
            // 12. The next purchase pays 12, sets 1 s and disables the button.
            if (moneyTime == 3)
            {
                if (moneyTime >= 1)
                {
                    managerSource.PlayOneShot(BoostUP);
                    moneyButton.GetComponent<Image>().sprite = moneySpr;
                    tap_money = 12;
                    money = money - 8;
                    moneyTime--;
                }
            }
            else if(moneyTime == 2)
            {
                if (moneyTime >= 1)
                {
                    managerSource.PlayOneShot(BoostUP);
                    moneyButton.GetComponent<Button>().interactable = false;
                    money = money - 12;
                    moneyTime--;
                    tap_money = 100;
                }
            }
        }



    }

    public void SetMoneyTime1()
    {


        // Время пополнения денег
        if (money1 >= tap_money1)
        {
            // Mirror of SetMoneyTime for the right side.
            if (moneyTime1 == 3)
            {
                if (moneyTime1 >= 1)
                {
                    managerSource.PlayOneShot(BoostUP);
                    moneyButton1.GetComponent<Image>().sprite = moneySpr;
                    tap_money1 = 12;
                    money1 = money1 - 8;
                    moneyTime1--;
                }
            }
            else if (moneyTime1 == 2)
            {
                if (moneyTime1 >= 1)
                {
                    managerSource.PlayOneShot(BoostUP);
                    moneyButton1.GetComponent<Button>().interactable = false;
                    money1 = money1 - 12;
                    moneyTime1--;
                    tap_money1 = 100;
                }
            }
        }
    }

    public void SetLength()
    {
        // Each range upgrade costs 12 coins, is allowed while fewer than 3 have been bought, and
        // adds one unit to the left gun's ray through AddLength, which stops at 7.
        if (money >= 12)
        {
            if (maxBoost < 3)
            {
                managerSource.PlayOneShot(BoostUP);
                maxBoost++;
                money = money - 12;
                gunScript.AddLength();
            }
        }
    }
    public void SetLength1()
    {
        // Mirror for the right side, extending gunScript1's ray.
        if (money1 >= 12)
        {
            if (maxBoost1 < 3)
            {
                managerSource.PlayOneShot(BoostUP);
                maxBoost1++;
                money1 = money1 - 12;
                gunScript1.AddLength1();
            }
        }
    }

    /// <summary>
    /// Unit prices are the same for both sides: knight 4, troll 5, bomper 7, elf 7 and shielder 12
    /// coins. Each handler spends only when the side can pay.
    /// </summary>
    public void ButtonLeftKnight()
    {
        if (money >= 4)
        {
            // PhotonNetwork.Instantiate looks the prefab up by name in a Resources folder, so the
            // referenced object's name must match a prefab there; the unit is created for every
            // client in the room.
            PhotonNetwork.Instantiate(knightLeft.name, spawnEnemyLeft.position, Quaternion.identity);
            money = money - 4;
        }
    }
    public void ButtonRightKnight()
    {
        if (money1 >= 4)
        {
            // Right-side units spawn at spawnEnemyRight and are paid from money1.
            PhotonNetwork.Instantiate(knightRight.name, spawnEnemyRight.position, Quaternion.identity);
            money1 = money1 - 4;
        }
    }

    public void ButtonLeftTroll()
    {
        if (money >= 5)
        {
            PhotonNetwork.Instantiate(trollLeft.name, spawnEnemyLeft.position, Quaternion.identity);
            money = money - 5;
        }
    }
    public void ButtonRightTroll()
    {
        if (money1 >= 5)
        {
            PhotonNetwork.Instantiate(trollRight.name, spawnEnemyRight.position, Quaternion.identity);
            money1 = money1 - 5;
        }
    }


    public void ButtonLeftBomper()
    {
        if (money >= 7)
        {
            PhotonNetwork.Instantiate(bomperLeft.name, spawnEnemyLeft.position, Quaternion.identity);
            money = money - 7;
        }
    }
    public void ButtonRightBomper()
    {
        if (money1 >= 7)
        {
            PhotonNetwork.Instantiate(bomperRight.name, spawnEnemyRight.position, Quaternion.identity);
            money1 = money1 - 7;
        }
    }

    public void ButtonLeftElf()
    {
        if (money >= 7)
        {
            PhotonNetwork.Instantiate(elfLeft.name, spawnEnemyLeft.position, Quaternion.identity);
            money = money - 7;
        }
    }
    public void ButtonRightElf()
    {
        if (money1 >= 7)
        {
            PhotonNetwork.Instantiate(elfRight.name, spawnEnemyRight.position, Quaternion.identity);
            money1 = money1 - 7;
        }
    }

    public void ButtonLeftShielder()
    {
        if (money >= 12)
        {
            PhotonNetwork.Instantiate(shielderLeft.name, spawnEnemyLeft.position, Quaternion.identity);
            money = money - 12;
        }
    }
    public void ButtonRightShielder()
    {
        if (money1 >= 12)
        {
            PhotonNetwork.Instantiate(shielderRight.name, spawnEnemyRight.position, Quaternion.identity);
            money1 = money1 - 12;
        }
    }


    public void BackToMenu() 
    {
        // Resets the global time scale before leaving, so the menu does not start paused.
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }
}
