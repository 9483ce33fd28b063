/*
 * Updates the game HUD: coin text, distance bar with its marker, kill fill and a timed info
 * banner. Mode 1 hides the distance and kill displays.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UIS : MonoBehaviour
{
    //---UI control
    public Text coinT;
    public GameObject DisBarObj;
    public GameObject InfoObj;
    public Image barDist;
    public Image barDistIc;

    public GameObject KillObj;

    public Image barKill;

    public void cekModeGame()
    {
        if (GlobalVarS.gameMode == 1)
        {
            DisBarObj.SetActive(false);
            KillObj.SetActive(false);
        }
    }

    public void showTextCoin(int koin)
    {
        coinT.text = koin + " :";
    }

    public void showDistImg(float curr, float max)
    {
        // Scales the bar in x by the fraction done, e.g. 30 of 120 gives 0.25; the icon then
        // follows the bar's first child.
        barDist.rectTransform.localScale = new Vector3(curr / max, 1, 1);
        barDistIc.rectTransform.position = barDist.transform.GetChild(0).position;
    }

    public void showKillImg(int curr, int max)
    {
        // The float multiply avoids integer division, e.g. 3 of 12 gives 0.25 rather than 0.
        barKill.fillAmount = (curr * 1f) / (max * 1f);
    }

    #region Move UI info

    public void moveUIInfo()
    {
        // The banner appears after 2 s, slides to local y 60 over 2 s, and hides 1 s after that.
        Invoke("waitToShow", 2f);
    }

    void KelarAnimUIInfo()
    {
        Invoke("waitToHide", 1f);
    }

    void waitToShow()
    {
        InfoObj.SetActive(true);
        InfoObj.transform.DOLocalMoveY(60, 2f).OnComplete(KelarAnimUIInfo);
    }

    void waitToHide()
    {
        InfoObj.SetActive(false);
    }






    #endregion






}
