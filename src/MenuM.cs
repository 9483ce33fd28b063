/*
 * Drives the menu scene by toggling its canvases. Each show method activates a canvas and, for
 * most, starts its panel's intro animation or refreshes its content; each hide method deactivates
 * it. The Escape key closes the topmost open panel. gotoGame switches the background track by game
 * mode before loading the game scene.
 */
using UnityEngine;

public class MenuM : MonoBehaviour
{
    [Header("Canvas")]
    public GameObject titleCanvas;
    public GameObject creditCanvas;
    public GameObject exitCanvas;    
    public GameObject menuCanvas, stageCanvas, infoCanvas;

    // Start is called before the first frame update
    void Start()
    {
        // sceneKe is set to 1 when returning from the game, so the title is skipped and the main
        // menu opens directly.
        if(GlobalVarS.sceneKe == 1)
        {
            showMenu();
            hideTitle();
        }

        AppAdvisory.Ads.AdsManager.instance.HideBanner();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // The checks run in this order so a panel on top closes first, since info and stage
            // both open over the menu. With nothing else open, Escape brings up the exit prompt,
            // and pressing it again closes the prompt.
            if(infoCanvas.activeInHierarchy)
            {
                hideInfo();
            }            
            else if (stageCanvas.activeInHierarchy)
            {
                hideStage();
            }
            else if (menuCanvas.activeInHierarchy)
            {
                // Backing out of the main menu returns to the title canvas rather than to the exit
                // prompt.
                hideMenu();
                showTitle();
            }
            else if (creditCanvas.activeInHierarchy)
            {
                hideCredit();
            }
            else if(exitCanvas.activeInHierarchy)
            {
                hideExit();
            }
            else
            {
                showExit();
            }
        }
    }

    #region UIs
    public void showTitle()
    {
        titleCanvas.SetActive(true);
    }

    public void hideTitle()
    {
        titleCanvas.SetActive(false);
    }

    public void showCredit()
    {
        creditCanvas.SetActive(true);
        creditCanvas.GetComponent<CreditS>().PlayAnimIn();
    }

    public void hideCredit()
    {
        creditCanvas.SetActive(false);
    }

    public void showExit()
    {
        exitCanvas.SetActive(true);
        exitCanvas.GetComponent<ExitS>().PlayAnimIn();
    }

    public void hideExit()
    {
        exitCanvas.SetActive(false);
    }


    public void showMenu()
    {
        menuCanvas.SetActive(true);
        menuCanvas.GetComponent<MenuS>().init();
        
    }

    public void hideMenu()
    {
        menuCanvas.SetActive(false);
    }

    public void showStage()
    {
        stageCanvas.SetActive(true);
        stageCanvas.GetComponent<StageS>().PlayAnimIn();

        // cekStage runs every time the panel opens, after its intro animation is started.
        stageCanvas.GetComponent<StageS>().cekStage();
    }

    public void hideStage()
    {
        stageCanvas.SetActive(false);
    }

    public void showInfo(string isi)
    {
        infoCanvas.SetActive(true);
        infoCanvas.GetComponent<InfoS>().PlayAnimIn();

        infoCanvas.GetComponent<InfoS>().showIsi(isi);
    }

    public void hideInfo()
    {
        infoCanvas.SetActive(false);
    }

    public void gotoGame()
    {
        SoundManager.instance.StopAudioSFX("BGM_MENU");

        if(GlobalVarS.gameMode == 0)
        {
            SoundManager.instance.PlayAudioSFX("BGM_0");
        }
        else
        {
            SoundManager.instance.PlayAudioSFX("BGM_1");
        }
        

        UnityEngine.SceneManagement.SceneManager.LoadScene("GameS");
    }
    #endregion
}
