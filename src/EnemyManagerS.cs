/*
 * Builds a fixed pool of 30 enemy and obstacle objects for the current stage, then releases them
 * one at a time while the run lasts and takes them back at the limit. CreateEnemy fills the pool
 * hidden. The showEnemies coroutine, started by GameS, activates a random inactive child of this
 * object every timerEnemy seconds. hideEnemy deactivates one and shortens that interval as play
 * goes on. enemyCurr counts active pool members and caps how many showEnemies releases.
 */
using UnityEngine;

public class EnemyManagerS : MonoBehaviour
{

    GameS gameS;

    //---Enemy & Obt---
    [Header("enemyStage1")]
    public GameObject[] enemyPrefS1;
    [Header("enemyStage2")]
    public GameObject[] enemyPrefS2;
    [Header("enemyStage3")]
    public GameObject[] enemyPrefS3;
    [Header("enemyStage4")]
    public GameObject[] enemyPrefS4;

    [Space]
    [Header("obtStage1")]
    public GameObject[] obtPrefS1;
    [Header("obtStage2")]
    public GameObject[] obtPrefS2;
    [Header("obtStage3")]
    public GameObject[] obtPrefS3;
    [Header("obtStage4")]
    public GameObject[] obtPrefS4;

    //---Var---

    int enemyCurr = 0;
    /// <summary>
    /// Counts every hide over the run; only its parity is used, to shorten the spawn interval on
    /// every second hide.
    /// </summary>
    int totalEnHide = 0;
    /// <summary>
    /// Pool size, and also the cap on active members that showEnemies checks.
    /// </summary>
    int maxEnemy = 30;





    void Start()
    {
        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();
    }


    //---Create Enemy
    public void CreateEnemy(Transform enemyCont)
    {
        int ranEn = 0;
        GameObject objEn = null;

        // Every fifth slot (i = 0, 5, ..., 25) takes an obstacle prefab, so the 30 slots hold 6
        // obstacles and 24 enemies.
        for (int i = 0; i < maxEnemy; i++)
        {
            // LevelKeCurr 0, 1 and 2 pick the stage 1 to 3 arrays; any other value falls through
            // to stage 4.
            if (GlobalVarS.LevelKeCurr == 0)
            {
                if (i % 5 == 0)
                {
                    ranEn = Random.Range(0, obtPrefS1.Length);
                    objEn = Instantiate(obtPrefS1[ranEn], transform.position, Quaternion.identity);
                }
                else
                {
                    ranEn = Random.Range(0, enemyPrefS1.Length);
                    objEn = Instantiate(enemyPrefS1[ranEn], transform.position, Quaternion.identity);
                }
            }
            else if (GlobalVarS.LevelKeCurr == 1)
            {
                if (i % 5 == 0)
                {
                    ranEn = Random.Range(0, obtPrefS2.Length);
                    objEn = Instantiate(obtPrefS2[ranEn], transform.position, Quaternion.identity);
                }
                else
                {
                    ranEn = Random.Range(0, enemyPrefS2.Length);
                    objEn = Instantiate(enemyPrefS2[ranEn], transform.position, Quaternion.identity);
                }

            }
            else if (GlobalVarS.LevelKeCurr == 2)
            {
                if (i % 5 == 0)
                {
                    ranEn = Random.Range(0, obtPrefS3.Length);
                    objEn = Instantiate(obtPrefS3[ranEn], transform.position, Quaternion.identity);
                }
                else
                {
                    ranEn = Random.Range(0, enemyPrefS3.Length);
                    objEn = Instantiate(enemyPrefS3[ranEn], transform.position, Quaternion.identity);
                }

            }
            else
            {
                if (i % 5 == 0)
                {
                    ranEn = Random.Range(0, obtPrefS4.Length);
                    objEn = Instantiate(obtPrefS4[ranEn], transform.position, Quaternion.identity);
                }
                else
                {
                    ranEn = Random.Range(0, enemyPrefS4.Length);
                    objEn = Instantiate(enemyPrefS4[ranEn], transform.position, Quaternion.identity);
                }
            }

            objEn.transform.SetParent(enemyCont);
            // Pool members stay inactive until showEnemies releases them.
            objEn.SetActive(false);
        }
    }



    //---Show Enemy
    public System.Collections.IEnumerator showEnemies(float waitTime)
    {
        // Delay before the first release: GameS passes 3 s at start and 0 s after a continue.
        yield return new WaitForSeconds(waitTime);


        while (!gameS.isKelar && enemyCurr < maxEnemy)
        {
            bool isShow = false;

            // Retries random child indices within the same frame until it lands on an inactive
            // one.
            while (!isShow)
            {
                int ranEn = Random.Range(0, transform.childCount);
                if (!transform.GetChild(ranEn).gameObject.activeSelf)
                {
                    transform.GetChild(ranEn).gameObject.SetActive(true);
                    // setAwal clears the enemy's dead flag and places it ahead of the camera with
                    // a random roll.
                    transform.GetChild(ranEn).gameObject.GetComponent<EnemyS>().setAwal();
                    isShow = true;
                    enemyCurr++;
                }
            }

            // Read on every pass, so a shortening made by hideEnemy takes effect at the next wait.
            yield return new WaitForSeconds(gameS.timerEnemy);
        }
        
    }

    //---HideEnemy
    public void hideEnemy(GameObject en)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (en == transform.GetChild(i).gameObject)
            {
                transform.GetChild(i).gameObject.SetActive(false);
                enemyCurr--;
                totalEnHide++;

                // With the default of 3 s, ten cuts of 0.25 s reach 0.5 s after 20 hides, and the
                // check stops the cuts there.
                if (gameS.timerEnemy > 0.5f && totalEnHide % 2 == 0)
                {
                    gameS.timerEnemy -= 0.25f;
                }
            }
        }

    }

    //---hide all enemy
    public void hideAllEnemies()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                transform.GetChild(i).gameObject.SetActive(false);
                // Keeps enemyCurr in step so showEnemies can refill the pool after a continue.
                enemyCurr--;
            }
        }
    }

}
