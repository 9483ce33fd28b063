/*
 * End-of-run result panel. CekResult adds the run's kills and coins to the lifetime totals, then
 * tweens a counter for one second while displayUI redraws it each frame. When the tween completes,
 * KelarAnimKill picks the outcome text, advances story progress on a win, pops the title in and
 * shows an ad. The button handlers restore music volume and then return home, restart, go to the
 * next stage or open a rating page.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using AppAdvisory.Ads;

public class ResultS : UIAnim
{
    GameS gameS;
    PlayerContS playerContS;

    public GameObject Tnext, ContBtn;
    public GameObject ContPartikel;
    public ParticleSystem dustPart;

    public Text resultT, killT, coinT, lsT, scoreT;

    int currKill;
    int currScore;
    int score;
    /// <summary>
    /// Lags the tweened value by one step per frame, so each frame in which the counter is still
    /// rising plays one Count tick.
    /// </summary>
    int tempVal;

    void Awake()
    {
        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();
        playerContS = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContS>();
    }



    #region timer
    void displayUI()
    {
        if (GlobalVarS.gameMode == 0)
        {
            if (tempVal < currKill)
            {
                tempVal++;
                SoundManager.instance.PlayAudioSFX("Count");
            }            
            killT.text = "😈: " + currKill + " / " + GlobalVarS.killMax;
        }
        else
        {
            if (tempVal < currScore)
            {
                tempVal++;
                SoundManager.instance.PlayAudioSFX("Count");
            }
            killT.text = "😈: " + gameS.killCurr;
            scoreT.text = "Score: " + currScore;
        }        
    }
    #endregion


    #region proc
    public void CekResult()
    {
        currKill = 0;
        score = 0;
        tempVal = 0;

        resultT.text = string.Empty;
        // Starts the result text huge so KelarAnimKill can scale it down to 1 with an overshooting
        // ease.
        resultT.rectTransform.localScale = new Vector3(25, 25, 25);

        SoundManager.instance.PlayAudioSFX("GameOver");
        if (GlobalVarS.gameMode == 0)
        {
            // The game track is lowered to 0.2 during the result; the button handlers restore it
            // to 0.5.
            SoundManager.instance.SetVolAudioSFX("BGM_0", 0.2f);
            lsT.text = "Level "+(GlobalVarS.LevelKeCurr+1)+" Stage "+(GlobalVarS.stageKeCurr+1);

            DOTween.To(() => currKill, x => currKill = x, gameS.killCurr, 1)
                .OnComplete(KelarAnimKill)
                .OnUpdate(() => displayUI());
        }
        else
        {
            SoundManager.instance.SetVolAudioSFX("BGM_1", 0.2f);
            lsT.text = "Survival Mode Level " + (GlobalVarS.LevelKeCurr + 1);

            // Example: 12 coins, 5 kills and 87.6 distance give 12 + 50 + 87 = 149, since the cast
            // truncates.
            score = gameS.coinCurr + gameS.killCurr * 10 + (int)gameS.jarakCurr;

            DOTween.To(() => currScore, x => currScore = x, score, 1)
                .OnComplete(KelarAnimKill)
                .OnUpdate(() => displayUI());
        }

        coinT.text = "💰: " + gameS.coinCurr;

        // Totals are added and saved at once, before the count animation finishes.
        GlobalVarS.totalKill += gameS.killCurr;
        GlobalVarS.totalCoin += gameS.coinCurr;

        GlobalVarS.saveVar("totalKill");
        GlobalVarS.saveVar("totalCoin");
    }

    void cekAds()
    {
        // Range 0-9, so 8 or 9 (one in five) show a video ad and the rest show an interstitial.
        int ranKe = Random.Range(0, 10);
        if (ranKe > 7)
        {
            AdsManager.instance.ShowVideoAds();
        }
        else
        {
            AdsManager.instance.ShowInterstitial();
        }        
    }

    void KelarAnimKill()
    {
        if (GlobalVarS.gameMode == 0)
        {
            // Death takes precedence over the kill count, so a dead player fails even with enough
            // kills.
            if (playerContS.isDead)
            {
                ContBtn.SetActive(true);
                Tnext.SetActive(false);
                resultT.text = "FAILED!";
            }
            else if (currKill >= GlobalVarS.killMax)
            {
                Debug.Log("s " + GlobalVarS.stageKe[GlobalVarS.LevelKeCurr] +
                    ", sc " + GlobalVarS.stageKeCurr);

                // Clearing stage 8 of the highest unlocked level, when its stage 8 is already
                // unlocked, unlocks the next level, up to level index 3.
                if (GlobalVarS.stageKe[GlobalVarS.LevelKeCurr] == 8 && GlobalVarS.stageKeCurr == 8
                    && GlobalVarS.LevelKeCurr == GlobalVarS.LevelKe)
                {
                    if (GlobalVarS.LevelKe < 3)
                    {
                        GlobalVarS.LevelKe++;
                        GlobalVarS.saveVar("LevelKe");
                    }
                }
                else if (GlobalVarS.stageKe[GlobalVarS.LevelKeCurr] < 8
                    && GlobalVarS.stageKe[GlobalVarS.LevelKeCurr] == GlobalVarS.stageKeCurr)
                {
                    // Otherwise only a clear of the frontier stage unlocks the next one: with
                    // stageKe[0] at 2, clearing stage 2 raises it to 3 under key stageKe0, while
                    // replaying stage 1 changes nothing.
                    GlobalVarS.stageKe[GlobalVarS.LevelKeCurr]++;
                    GlobalVarS.saveVar("stageKe"+GlobalVarS.LevelKeCurr);
                }

                ContBtn.SetActive(true);
                Tnext.SetActive(true);
                resultT.text = "COMPLETE!";
                SoundManager.instance.PlayAudioSFX("Win");
                ContPartikel.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            }
            else
            {
                ContBtn.SetActive(true);
                Tnext.SetActive(false);
                resultT.text = "NOT COMPLETE!";
            }
        }
        else
        {
            ContBtn.SetActive(true);
            Tnext.SetActive(false);
            resultT.text = "GAME OVER!";
        }


        // Ease.OutBack with overshoot 0.2 shrinks the text from 25 to 1 in a quarter second,
        // bouncing slightly past the target.
        resultT.rectTransform.DOScale(new Vector3(1, 1, 1), .25f).SetEase(Ease.OutBack, 0.2f);
        dustPart.time = 0;
        dustPart.Play();
        SoundManager.instance.PlayAudioSFX("BumbResult");

        cekAds();
    }
    #endregion



    #region klik
    public void klikHome()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        SoundManager.instance.PlayAudioSFX("BGM_MENU");

        // Undoes the 0.2 volume drop from CekResult before leaving.
        SoundManager.instance.SetVolAudioSFX("BGM_0", 0.5f);
        SoundManager.instance.SetVolAudioSFX("BGM_1", 0.5f);

        if (GlobalVarS.gameMode == 0)
        {
            SoundManager.instance.StopAudioSFX("BGM_0");
        }
        else
        {
            SoundManager.instance.StopAudioSFX("BGM_1");
        }

        GlobalVarS.sceneKe = 1;
        gameS.gotoHome();
    }

    public void klikRestart()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        SoundManager.instance.SetVolAudioSFX("BGM_0", 0.5f);
        SoundManager.instance.SetVolAudioSFX("BGM_1", 0.5f);
        gameS.restartGame();
    }

    public void klikNext()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        SoundManager.instance.SetVolAudioSFX("BGM_0", 0.5f);
        SoundManager.instance.SetVolAudioSFX("BGM_1", 0.5f);
        // The new stage's targets must be set before restartGame so the next run uses them. After
        // stage 8 there is no next stage, so the player goes home.
        if (GlobalVarS.stageKeCurr < 8)
        {
            GlobalVarS.stageKeCurr++;
            GlobalVarS.setJarakMax();
            GlobalVarS.setKillMax();
            gameS.restartGame();
        }
        else
        {
            klikHome();
        }
        
    }

    public void klikRate()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.warriorgame");
    }
    #endregion

}
