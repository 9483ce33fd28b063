/*
 * Runs one game scene. On Start it sets speed from the stage, builds the recycled road tiles and
 * the enemy pool, and starts the camera intro whose end sets isStarGame. Each unpaused, unfinished
 * frame it moves the hero forward by speed, adds play time to jarakCurr and raises speed every ten
 * units of it; in mode 0, reaching jarakMax ends the run. isKelar, isPause and isStarGame are
 * shared flags read by the player, enemies and camera. A continue after a rewarded ad resets the
 * flags and replays the intro.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AppAdvisory.Ads;

public class GameS : MonoBehaviour
{

    #region global

    //---canvas

    [Header("canvas")]
    public GameObject canvasUI;
    public GameObject canvasResult;
    public GameObject canvasPause;
    public GameObject canvasContinue;

    //---obj
    [Header("Obj")]
    public GameObject hero;
    public GameObject jalanPref;
    public GameObject contJalan;
    public GameObject contEnemy;

    GameObject camObj;

    //---enemy
    [Header("EnemyPref")]
    public EnemyManagerS enemyManagerS;

    #endregion

    #region var
    //---var 
    [Header("var")]
    public bool isStarGame;
    public bool isKelar;
    public bool isPause;

    public int coinCurr;
    public int killCurr;

    /// <summary>
    /// Local z in contJalan where the next recycled tile goes; it grows by widthTile for each tile
    /// placed.
    /// </summary>
    public float nextTilePos;
    /// <summary>
    /// Seconds of unpaused play, not a world distance; it drives both the speed steps and the mode
    /// 0 finish.
    /// </summary>
    public float jarakCurr;

    //---skyboxmat
    [Header("SkyBoxMat")]
    public Material[] skyboxMat;

    //---landmat
    [Header("landMat")]
    public Material[] landMat;



    //---pagecurve
    [Header("curve world")]
    public CurveWorldS curveWS;

    #endregion



    #region speed control

    //---speed control

    int maxTileJalanCount = 8;
    /// <summary>
    /// Length of one road tile; tiles are laid and recycled at multiples of it.
    /// </summary>
    float widthTile = 34.435f;

    [Range(10, 80)]
    public float speed = 10;
    /// <summary>
    /// Next rounded jarakCurr value at which cekSpeed steps the speed up.
    /// </summary>
    int nextRound = 10;

    [Range(0.5f, 3f)]
    public float timerEnemy = 3;

    #endregion

    #region awalize

    void Start()
    {
        isStarGame = false;

        isKelar = false;
        // Stage 0 starts at 30 and stage 2 at 40.
        speed = 30 + (GlobalVarS.LevelKeCurr * 5);

        //---init UI
        canvasUI.GetComponent<UIS>().cekModeGame();
        canvasUI.GetComponent<UIS>().moveUIInfo();

        //---show skybox
        randSkyBox();

        //---create tile jalan
        createTileLand();

        //---create Enemy
        createEnemy();

        //---camera move
        camObj = Camera.main.gameObject;
        camObj.GetComponent<CamS>().MoveAwal();

        //---init curve world
        curveWS.AwalCurve();

        AdsManager.instance.ShowBanner();
    }


    //---RandSkyBox color
    void randSkyBox()
    {
        int ran = Random.Range(0, 5);
        Color col;

        // ran is 0 to 4, so the first skybox is used 2 times in 5 and the second 3 times in 5.
        if (ran < 2)
        {
            RenderSettings.skybox = skyboxMat[0];
            ColorUtility.TryParseHtmlString("#5FB2E3FF", out col);
            RenderSettings.fogColor = col;
        }
        else
        {
            RenderSettings.skybox = skyboxMat[1];
            ColorUtility.TryParseHtmlString("#064079FF", out col);
            RenderSettings.fogColor = col;
        }

    }



    #endregion

    #region Game play

    void Update()
    {
        if (!isKelar && !isPause)
        {
            // Escape pauses only after the intro has finished.
            if (Input.GetKeyDown(KeyCode.Escape) && isStarGame)
            {
                isPause = true;
                showPause();
            }

            if (GlobalVarS.gameMode == 0)
            {
                //---dist speed up
                if (jarakCurr < GlobalVarS.jarakMax)
                {
                    jarakCurr += Time.deltaTime;
                    cekSpeed();
                }
                else
                {
                    // Reaching jarakMax sets isKelar, which stops this Update, player input and
                    // enemy hits, then shows the result 1 s later.
                    Debug.Log("Kelar");
                    isKelar = true;
                    camObj.GetComponent<CamS>().MoveKelar();
                    Invoke("showResult", 1f);
                }

                canvasUI.GetComponent<UIS>().showDistImg(jarakCurr, GlobalVarS.jarakMax);
            }
            else
            {
                jarakCurr += Time.deltaTime;
                cekSpeed();
            }
            canvasUI.GetComponent<UIS>().showTextCoin(coinCurr);


            canvasUI.GetComponent<UIS>().showKillImg(killCurr, GlobalVarS.killMax);

            // Forward motion of the hero in its own z, scaled by frame time.
            hero.transform.Translate(0, 0, speed * Time.deltaTime);
        }

    }

    //---speed control
    void cekSpeed()
    {
        int round = Mathf.RoundToInt(jarakCurr);
        // When jarakCurr rounds to 10, speed rises by 2 (mode 0) or 2.5 and nextRound becomes 20.
        // At 20 it becomes 30, which also changes the curve, as do 60, 90 and so on. No step is
        // taken once speed reaches 80.
        if (jarakCurr > 5f && round == nextRound && speed < 80)
        {
            nextRound += 10;
            //---increm
            if (GlobalVarS.gameMode == 0)
            {
                speed += (2f);
            }
            else
            {
                speed += (2.5f);
            }


            if (nextRound % 30 == 0)
            {
                curveWS.AnimCurve();
            }
        }
    }

    #endregion

    #region Create level

    //---create tile jalan
    void createTileLand()
    {
        for (int i = 0; i < maxTileJalanCount; i++)
        {
            // Tile i sits at local z = 34.435 * i, so eight tiles start between 0 and about 241,
            // and nextTilePos grows by 275.48 in all.
            GameObject jalan = Instantiate(jalanPref, contJalan.transform.position, Quaternion.identity);
            // landMat is indexed directly by the stage, so it needs an entry for each stage value.
            jalan.GetComponent<MeshRenderer>().material = landMat[GlobalVarS.LevelKeCurr];
            jalan.transform.SetParent(contJalan.transform);
            jalan.transform.localPosition = new Vector3(0, 0, (widthTile * i));

            nextTilePosAdd();
        }
    }

    //---create Enemy
    void createEnemy()
    {
        enemyManagerS.CreateEnemy(contEnemy.transform);
        StartCoroutine(enemyManagerS.showEnemies(3f));
    }

    public void nextTilePosAdd()
    {
        nextTilePos += widthTile;
    }

    #endregion

    #region Show Hide

    //---pause and result

    public void showPause()
    {
        // Freezing time also halts tweens and Invoke timers that run on scaled time.
        Time.timeScale = 0;

        canvasPause.SetActive(true);
        canvasPause.GetComponent<PauseS>().PlayAnimIn();
    }
    public void showResult()
    {
        canvasResult.SetActive(true);
        canvasResult.GetComponent<ResultS>().PlayAnimIn();
        canvasResult.GetComponent<ResultS>().CekResult();

    }
    public void showContinue()
    {
        canvasContinue.SetActive(true);

        //---play anim
        canvasContinue.GetComponent<ContinueS>().PlayAnimIn();

        //---play timer
        canvasContinue.GetComponent<ContinueS>().StartTimerContinue();


    }

    #endregion

    #region System

    //---goto home
    public void gotoHome()
    {
        // Time scale is restored before loading, since a pause leaves it at 0.
        Time.timeScale = 1;
        SceneManager.LoadScene("MenuS");
    }

    //---restart game
    public void restartGame()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("GameS");
    }

    //---resume game
    public void resumeGame()
    {
        Time.timeScale = 1;
        isPause = false;
        canvasPause.SetActive(false);
    }


    //---continue to result
    public void ContinueToResult()
    {
        canvasContinue.SetActive(false);
        showResult();
    }

    //---continue to game afger watch add
    public void ContinueGameAfterSuccessAds()
    {
        Time.timeScale = 1;

        isPause = false;
        // isStarGame stays false until CamS.MoveAwal completes, so input and Escape are blocked
        // during the 3 s camera move.
        isStarGame = false;
        isKelar = false;

        canvasContinue.SetActive(false);

        camObj.GetComponent<CamS>().MoveAwal();

        //hide all enemy and show again
        enemyManagerS.hideAllEnemies();
        StartCoroutine(enemyManagerS.showEnemies(0f));

        //---init hero
        hero.GetComponent<PlayerContS>().PlayAgain();

    }

    #endregion
}
