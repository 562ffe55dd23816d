/*
 * Counts pr_DeathTime down once per second and shows it as mm:ss. When it reaches zero, Update
 * compares the two castles' hit points each frame and sets flags on itog: did for the side with
 * lower hp, did1 for the higher, and both on a tie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class SuddenDeath : MonoBehaviour
{
    public int pr_DeathTime;
    public int time_s;
    public int time_m;
    public TMP_Text deathTime;
    public Enemy Castl;
    public Enemy1 Castl1;
    public bool did;
    public bool did1;
    public AdminResult itog;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DeathTime());
    }
    IEnumerator DeathTime()
    {
        // At zero the decrement is skipped but the loop keeps waiting, so the counter stays at
        // zero instead of going negative.
        while (pr_DeathTime>=0)
        {
            if (pr_DeathTime!=0)
            {
                pr_DeathTime = pr_DeathTime - 1;
            }
            yield return new WaitForSeconds(1f);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (pr_DeathTime != 0)
        {
            // For example, 125 seconds gives time_m 2 and time_s 5, which the seconds branch shows
            // as 02:05.
            time_m =  pr_DeathTime / 60;
            time_s = pr_DeathTime % 60;

            if (time_s<10)
            {
                deathTime.text = "0" + time_m + ":0" + time_s;
            }
            else
            deathTime.text = "0" + time_m + ":" + time_s;
        }
        else
        {
            deathTime.text = "00:00";

            if (Castl.hp == Castl1.hp1)
            {
                itog.did = true;
                itog.did1 = true;
            }
            if (Castl.hp < Castl1.hp1)
            {
                itog.did = true;
                itog.did1 = false;
            }
            if (Castl.hp > Castl1.hp1)
            {
                itog.did1 = true;
                itog.did = false;
            }

        }

    }
}
