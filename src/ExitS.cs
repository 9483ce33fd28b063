/*
 * Exit confirmation panel: no hides it through the menu manager. Yes shows an interstitial on the
 * first press and quits the application on every later press.
 */
using UnityEngine;
using AppAdvisory.Ads;

public class ExitS : UIAnim
{
    MenuM menuM;
    int klikKe;

    void Start()
    {
        menuM = GameObject.FindGameObjectWithTag("MenuM").GetComponent<MenuM>();
    }

    public void klikYes()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        cekAds();
    }

    public void klikNo()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        menuM.hideExit();
    }


    void cekAds()
    {
        klikKe ++;
        if (klikKe == 1)
        {
            AdsManager.instance.ShowInterstitial();
        }
        else
        {            
            Application.Quit();
        }
    }
}
