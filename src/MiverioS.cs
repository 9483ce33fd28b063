/*
 * Opening-scene script: it shows the banner ad on start. kelarAnimMiverio loads saved progress
 * before switching to the menu scene, then starts menu music and shows an interstitial only if one
 * is ready.
 */
using UnityEngine;
using AppAdvisory.Ads;

public class MiverioS : MonoBehaviour
{
    void Start()
    {
        AdsManager.instance.ShowBanner();
    }

    public void kelarAnimMiverio()
    {
        GlobalVarS.loadVarAll();
        UnityEngine.SceneManagement.SceneManager.LoadScene("MenuS");
        SoundManager.instance.PlayAudioSFX("BGM_MENU");
        showAds();
    }


    void showAds()
    {
        if (AdsManager.instance.IsReadyInterstitial())
        {
            AdsManager.instance.ShowInterstitial();
        }
    }
}
