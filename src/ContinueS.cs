/*
 * Counts down five seconds while offering to continue the run by watching a rewarded video. The
 * countdown running out, a tap on yes or a tap on no each hands control back to the GameS found
 * under the "GM" tag. That GameS then either continues the run or moves on to the result screen.
 */
using UnityEngine;
using UnityEngine.UI;

using AppAdvisory.Ads;

public class ContinueS : UIAnim
{
    GameS gameS;
    bool isStart;

    float timerCurr = 5f;

    public Text uiT;

    void Awake()
    {
        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();
    }

    public void StartTimerContinue()
    {
        isStart = true;
        // Resetting here gives every new offer a full five seconds.
        timerCurr = 5;

        Debug.Log("awal: " + timerCurr);
    }
    
    void Update()
    {
        if (isStart)
        {
            timerCurr -= Time.deltaTime;

            // ToString("0") rounds, so 4.6 seconds left shows as (5).
            uiT.text = "CONTINUE WITH WATCH VIDEO?.. (" + timerCurr.ToString("0") + ")";

            if (timerCurr <= 0)
            {
                // Stopping the timer first makes Update skip later frames, so ContinueToResult
                // runs once.
                kelarTimer();
                klikNo();                
            }
        }
    }

    void kelarTimer()
    {
        isStart = false;
    }

    void rewardedVidCallback(bool isSuccess)
    {
        if (isSuccess)
        {
            Debug.Log("rv success");
            gameS.ContinueGameAfterSuccessAds();
        }
        else
        {
            gameS.ContinueToResult();
        }
    }

    public void klikOK()
    {
        kelarTimer();
        AdsManager.instance.ShowRewardedVideo(rewardedVidCallback);
    }

    public void klikNo()
    {
        gameS.ContinueToResult();
    }
}
