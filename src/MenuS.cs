/*
 * Main menu panel for hero upgrades, level selection and mode choice, reading and writing the
 * static progress in GlobalVarS. MenuM calls init each time the panel is shown, and init refreshes
 * the level buttons, the upgrade button, the hero model and the stats, in that order. klikUpgrade
 * spends coins to raise stars, then hero level, and saves every change at once. Stage mode opens
 * the stage panel, while survival loads the game directly once unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuS : UIAnim
{
    MenuM menuM;

    [Header("obj")]
    public Image bg;
    public Text statusT;
    public GameObject barExp;
    public Text priceT;
    public GameObject CharObj;
    public Button Tup;

    public GameObject contLevel;
    [Header("obj")]
    public ParticleSystem UpPart, coinPart;

    void Start()
    {
        menuM = GameObject.FindGameObjectWithTag("MenuM").GetComponent<MenuM>();
    }

    // Update is called once per frame
    void Update()
    {
        // Scrolls the background texture diagonally by half a texture unit per second of play
        // time.
        bg.material.mainTextureOffset = new Vector2(Time.time * 0.5f, Time.time * 0.5f);
    }

    
    #region proc
    public void init()
    {
        Debug.Log("lv: " + GlobalVarS.LevelKe +
            ", st: " + GlobalVarS.stageKe[GlobalVarS.LevelKe]);

        PlayAnimIn2();
        cekLevel();
        cekTup();
        upgradeHeroObj();
        display();
    }

    public void display()
    {
        for (int i = 0; i < barExp.transform.childCount; i++)
        {
            // Star icons below starCurr are shown: with starCurr 3 and five icons, indices 0-2 are
            // on and 3-4 are off.
            if(i >= GlobalVarS.starCurr)
            {
                barExp.transform.GetChild(i).GetComponent<Image>().enabled = false;
            }
            else
            {
                barExp.transform.GetChild(i).GetComponent<Image>().enabled = true;
            }
        }

        statusT.text = "💰: " + GlobalVarS.totalCoin +
            "\n😈: " + GlobalVarS.totalKill + "\n👻: " + GlobalVarS.totalDie;

        priceT.text = "Price: " + GlobalVarS.priceStar;
    }

    public void klikBack()
    {
        menuM.hideStage();
    }

    public void klikLevel(int ke)
    {
        SoundManager.instance.PlayAudioSFX("Click");
        // Only unlocked levels (index up to LevelKe) can be chosen; the highlight loop covers
        // exactly four level buttons.
        if(ke <= GlobalVarS.LevelKe)
        {            
            GlobalVarS.LevelKeCurr = ke;

            for (int i = 0; i < 4; i++)
            {
                if (ke == i)
                {
                    contLevel.transform.GetChild(i).GetComponent<Image>().enabled = true;
                }
                else
                {
                    contLevel.transform.GetChild(i).GetComponent<Image>().enabled = false;
                }
            }
        }
    }

    public void klikStage()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        GlobalVarS.gameMode = 0;
        menuM.showStage();
    }

    public void klikSurvival()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        // Survival opens only when stage index 8 of the chosen level is unlocked and the top
        // level, 3, is unlocked.
        if (GlobalVarS.stageKe[GlobalVarS.LevelKeCurr] == 8 && GlobalVarS.LevelKe == 3)
        {
            GlobalVarS.gameMode = 1;
            menuM.gotoGame();
        }
        else
        {
            menuM.showInfo("Need Finish story mode on this level to unlocked Survival mode");
        }        
    }


    public void klikUpgrade()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        if (GlobalVarS.totalCoin >= GlobalVarS.priceStar)
        {
            GlobalVarS.totalCoin -= GlobalVarS.priceStar;
            GlobalVarS.saveVar("totalCoin");

            // Stars fill first. Once starCurr reaches starMax, each purchase raises LevelHero
            // instead and resets stars to 0, until level 4, where the button is disabled and the
            // stars stay full.
            if (GlobalVarS.starCurr < GlobalVarS.starMax)
            {
                SoundManager.instance.PlayAudioSFX("StarUp");
                GlobalVarS.starCurr++;
                GlobalVarS.saveVar("starCurr");
            }
            else if(GlobalVarS.LevelHero < 4)
            {
                SoundManager.instance.PlayAudioSFX("LevelUp");
                GlobalVarS.LevelHero++;
                GlobalVarS.saveVar("LevelHero");

                if (GlobalVarS.LevelHero == 4)
                {
                    Tup.interactable = false;
                    Tup.transform.GetChild(0).GetComponent<Text>().text = "MAX!";
                }
                else
                {
                    GlobalVarS.starCurr = 0;
                    GlobalVarS.saveVar("starCurr");
                }                
                upgradeHeroObj();
                showPartikelUp();
            }

            // The raise uses the level after any level-up: at LevelHero 0 a price of 5 becomes 30,
            // while a level-up from 0 to 1 adds 35.
            GlobalVarS.priceStar += GlobalVarS.LevelHero * 10 + 25;
            GlobalVarS.saveVar("priceStar");

            display();
        }
        else
        {
            menuM.showInfo("Not enough coin");
        }
    }

    void upgradeHeroObj()
    {
        // Exactly one of the first five hero models is active, the one at index LevelHero (0-4).
        for (int i = 0; i < 5; i++)
        {
            if(GlobalVarS.LevelHero == i)
            {
                CharObj.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                CharObj.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    void showPartikelUp()
    {
        // Rewinding to time 0 restarts the burst even if it is still playing.
        UpPart.time = 0;
        UpPart.Play();
    }

    public void showPartikelCoin()
    {
        SoundManager.instance.PlayAudioSFX("LevelUp");
        coinPart.time = 0;
        coinPart.Play();
    }

    void cekTup()
    {
        // Repeats the max-level button state from klikUpgrade so it holds after reopening the menu
        // or in a new session.
        if (GlobalVarS.LevelHero == 4)
        {
            Tup.interactable = false;
            Tup.transform.GetChild(0).GetComponent<Text>().text = "MAX!";
        }
    }

    void cekLevel()
    {
        
        for (int i = 0; i < contLevel.transform.childCount; i++)
        {
            // Buttons beyond LevelKe show their third child and never get the highlight. Unlocked
            // buttons are highlighted only when they match LevelKeCurr.
            if(i > GlobalVarS.LevelKe)
            {
                contLevel.transform.GetChild(i).GetChild(2).gameObject.SetActive(true);
                contLevel.transform.GetChild(i).GetComponent<Image>().enabled = false;
            }
            else
            {
                contLevel.transform.GetChild(i).GetChild(2).gameObject.SetActive(false);

                if(GlobalVarS.LevelKeCurr == i)
                {
                    contLevel.transform.GetChild(i).GetComponent<Image>().enabled = true;
                }
                else
                {
                    contLevel.transform.GetChild(i).GetComponent<Image>().enabled = false;
                }
            }
        }
    }
    #endregion
}
