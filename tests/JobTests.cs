/*
 * Drives the game through the Jalan helpers, one test per job. Each test starts a fresh run with
 * Mulai, KeMenu or KeGame, using space-separated key=value prefs as saved progress. It then steps
 * simulated time and input with console lines such as wait, key, swipe and send. Finally it reads
 * scene objects, GlobalVarS, PlayerPrefs and the captured console log, where ad calls and URLs
 * appear as text. The Engine, GlobalVarS and PlayerPrefs.txt are shared, so tests run one at a
 * time, and Mulai resets all three first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Jalan;

/// <summary>
/// One test a job.
/// </summary>
public class JobTests
{
    /// <summary>
    /// A wait of 1 s leaves the splash up, but a total of 2.1 s opens the menu, so the switch falls
    /// between the two. By then the prefs are already in GlobalVarS and the banner and interstitial
    /// have been logged.
    /// </summary>
    [Fact]
    public void SplashLoadsProgressAndOpensMenu()
    {
        Mulai("totalCoin=50 LevelKe=2");
        Cmd("wait 1");
        Assert.Null(Get<MenuM>("MenuM"));

        Cmd("wait 1.1");
        Assert.NotNull(Get<MenuM>("MenuM"));
        Assert.Equal(50, GlobalVarS.totalCoin);
        Assert.Equal(2, GlobalVarS.LevelKe);
        Assert.True(suara("BGM_MENU").isPlaying);
        Assert.Contains("Ads: ShowBanner", log.ToString());
        Assert.Contains("Ads: ShowInterstitial", log.ToString());
    }

    /// <summary>
    /// Coming back from a game sets sceneKe to 1 before loading MenuS, and the menu must then open
    /// directly on menuCanvas rather than the title.
    /// </summary>
    [Fact]
    public void TitleToMenuAndBackFromGameOpensMenu()
    {
        KeMenu();
        MenuM menuM = Get<MenuM>("MenuM");
        Assert.False(menuM.titleCanvas.activeSelf);
        Assert.True(menuM.menuCanvas.activeSelf);

        GlobalVarS.sceneKe = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene("MenuS");
        Cmd("wait 0.1");
        menuM = Get<MenuM>("MenuM");
        Assert.False(menuM.titleCanvas.activeSelf);
        Assert.True(menuM.menuCanvas.activeSelf);
    }

    [Fact]
    public void MenuShowsProgress()
    {
        // starCurr=3 should light the first three of the five barExp images. LevelKe=1 should
        // remove lockLevel2 but keep lockLevel3. LevelHero=4 should show only CharObj child 4 and
        // turn the upgrade button into a disabled "MAX!".
        KeMenu("starCurr=3 totalCoin=12 totalKill=4 totalDie=2 priceStar=55 LevelKe=1 LevelHero=4");
        MenuS menuS = Get<MenuS>("menuCanvas");

        Assert.Equal(new[] { true, true, true, false, false },
            Enumerable.Range(0, 5).Select(i => menuS.barExp.transform.GetChild(i).GetComponent<Image>().enabled));
        Assert.Equal("💰: 12\n😈: 4\n👻: 2", menuS.statusT.text);
        Assert.Equal("Price: 55", menuS.priceT.text);
        Assert.True(menuS.contLevel.transform.GetChild(0).GetComponent<Image>().enabled);
        Assert.False(menuS.contLevel.transform.GetChild(1).GetComponent<Image>().enabled);
        Assert.Null(GameObject.Find("lockLevel2"));
        Assert.NotNull(GameObject.Find("lockLevel3"));
        Assert.Equal(new[] { false, false, false, false, true },
            Enumerable.Range(0, 5).Select(i => menuS.CharObj.transform.GetChild(i).gameObject.activeSelf));
        Assert.False(menuS.Tup.interactable);
        Assert.Equal("MAX!", Get<Text>("TupT").text);
    }

    [Fact]
    public void ChooseOnlyUnlockedLevel()
    {
        KeMenu("LevelKe=1");
        MenuS menuS = Get<MenuS>("menuCanvas");

        // Level 2 is above LevelKe=1, so the click must leave LevelKeCurr at its default 0.
        Cmd("send menuCanvas klikLevel 2");
        Assert.Equal(0, GlobalVarS.LevelKeCurr);

        // An accepted level moves the highlight from the first contLevel image to the chosen one.
        Cmd("send menuCanvas klikLevel 1");
        Assert.Equal(1, GlobalVarS.LevelKeCurr);
        Assert.False(menuS.contLevel.transform.GetChild(0).GetComponent<Image>().enabled);
        Assert.True(menuS.contLevel.transform.GetChild(1).GetComponent<Image>().enabled);
    }

    [Fact]
    public void UpgradeSpendsCoinsAndRaisesPrice()
    {
        // With 40 coins, the first upgrade costs 5 (40 → 35) and sets the price to 30. The second
        // costs 30 (35 → 5) and gives starCurr 2. The third finds 5 coins too few, shows the
        // message and changes nothing.
        KeMenu("totalCoin=40");
        Cmd("send menuCanvas klikUpgrade");
        Assert.Equal(35, GlobalVarS.totalCoin);
        Assert.Equal(1, GlobalVarS.starCurr);
        Assert.Equal(30, PlayerPrefs.GetInt("priceStar"));
        Assert.True(suara("StarUp").isPlaying);
        Assert.Equal("Price: 30", Get<Text>("priceT").text);

        Cmd("send menuCanvas klikUpgrade", "send menuCanvas klikUpgrade");
        Assert.Equal(5, GlobalVarS.totalCoin);
        Assert.Equal(2, GlobalVarS.starCurr);
        Assert.Equal("Not enough coin", Get<Text>("infoT").text);
    }

    [Fact]
    public void StoryStageStartsGameWithTargets()
    {
        // stageKe0=2 should remove lockStage3 while lockStage4 stays.
        KeMenu("stageKe0=2");
        Cmd("send menuCanvas klikStage");
        Assert.Null(GameObject.Find("lockStage3"));
        Assert.NotNull(GameObject.Find("lockStage4"));

        // Stage 5 is still locked, so the click must leave the menu in place after the wait.
        Cmd("send stageCanvas klikStage 5", "wait 0.1");
        Assert.NotNull(Get<MenuM>("MenuM"));

        // An unlocked stage loads the game with its own targets, here jarakMax 65 and killMax 10,
        // and swaps BGM_MENU for BGM_0.
        Cmd("send stageCanvas klikStage 2", "wait 0.1");
        Assert.NotNull(gameS);
        Assert.Equal(2, GlobalVarS.stageKeCurr);
        Assert.Equal(65, GlobalVarS.jarakMax);
        Assert.Equal(10, GlobalVarS.killMax);
        Assert.True(suara("BGM_0").isPlaying);
        Assert.False(suara("BGM_MENU").isPlaying);
    }

    [Fact]
    public void SurvivalLockedOrStarted()
    {
        KeMenu("LevelKe=3 stageKe3=8");
        // LevelKeCurr is still the default 0 here, so survival stays locked even though level 3 is
        // finished (stageKe3=8).
        Cmd("send menuCanvas klikSurvival");
        Assert.Equal("Need Finish story mode on this level to unlocked Survival mode", Get<Text>("infoT").text);

        // After level 3 is selected, survival starts as gameMode 1 with BGM_1 and without
        // DisBarObj, which stays visible in story games (see GameStarts).
        Cmd("send menuCanvas klikLevel 3", "send menuCanvas klikSurvival", "wait 0.1");
        Assert.Equal(1, GlobalVarS.gameMode);
        Assert.True(suara("BGM_1").isPlaying);
        Assert.False(gameS.canvasUI.GetComponent<UIS>().DisBarObj.activeSelf);
    }

    [Fact]
    public void CreditsOpenAndBack()
    {
        KeMenu();
        Cmd("send MenuM showCredit", "wait 0.5");
        CreditS creditS = Get<CreditS>("creditCanvas");
        // After 0.5 s, the credit frame's open animation has reached full scale within three
        // decimals.
        Assert.Equal(1, creditS.frame.transform.localScale.x, 3);

        Cmd("send creditCanvas klikBack");
        Assert.False(creditS.gameObject.activeSelf);
    }

    [Fact]
    public void ExitAsksThenQuits()
    {
        // The Escape key is sent on the title screen, since no showMenu is sent. GameObject.Find
        // sees only active objects, so a null Get means the panel is gone or hidden.
        Mulai();
        Cmd("wait 2.1", "key Escape");
        Assert.NotNull(Get<ExitS>("exitCanvas"));
        Cmd("send exitCanvas klikNo");
        Assert.Null(Get<ExitS>("exitCanvas"));

        Cmd("key Escape");
        // Cmd returns the result of the last Engine.Command. The first Yes must return true and
        // log an interstitial after the banner is hidden, while a second Yes returns false.
        Assert.True(Cmd("send exitCanvas klikYes"));
        Assert.Contains("Ads: ShowInterstitial", log.ToString().Split("HideBanner")[1]);
        Assert.False(Cmd("send exitCanvas klikYes"));
    }

    [Fact]
    public void BackClosesTopmostPanel()
    {
        KeMenu();
        MenuM menuM = Get<MenuM>("MenuM");
        // This opens a stack of panels: stage list, then the survival lock message in infoCanvas
        // on top.
        Cmd("send menuCanvas klikStage", "send menuCanvas klikSurvival");

        // Each Escape closes only the topmost panel: info, then stage, then the menu back to the
        // title. With credits open, Escape closes credits instead of opening the exit dialog.
        Cmd("key Escape");
        Assert.False(menuM.infoCanvas.activeSelf);
        Assert.True(menuM.stageCanvas.activeSelf);
        Cmd("key Escape");
        Assert.False(menuM.stageCanvas.activeSelf);
        Cmd("key Escape");
        Assert.False(menuM.menuCanvas.activeSelf);
        Assert.True(menuM.titleCanvas.activeSelf);
        Cmd("send MenuM showCredit", "key Escape");
        Assert.False(menuM.creditCanvas.activeSelf);
        Assert.False(menuM.exitCanvas.activeSelf);
    }

    [Fact]
    public void InfoPanelShowsMessage()
    {
        KeMenu();
        // Everything after the method name, space included, reaches showInfo as one text value.
        Cmd("send MenuM showInfo Hello hero");
        Assert.Equal("Hello hero", Get<Text>("infoT").text);

        Cmd("send infoCanvas clickBack");
        Assert.Null(Get<InfoS>("infoCanvas"));
    }

    [Fact]
    public void MenuBackgroundRunsAndScrolls()
    {
        // menuAnim's first child runs along z. It is at 7 after 6 s and back at -7 after 6.1 s
        // more, so its position is reset rather than growing. The background texture scrolls at
        // 0.5 per second of Time.time.
        KeMenu();
        Transform hero = GameObject.Find("menuAnim").transform.GetChild(0);
        Cmd("wait 6");
        Assert.Equal(7, hero.localPosition.z, 3);
        Cmd("wait 6.1");
        Assert.Equal(-7, hero.localPosition.z, 3);
        Assert.Equal(Time.time * 0.5f, Get<MenuS>("menuCanvas").bg.material.mainTextureOffset.x, 3);
    }

    [Fact]
    public void GameStarts()
    {
        // Level 1 stage 0 should start at speed 35 with 8 road tiles, the last using landMat[1].
        // The fog's red channel must match whichever skybox was picked. Of the 30 pooled objects,
        // 6 are obstacles. The curve bend is drawn within -6..4, and a banner is logged after the
        // killMax line.
        KeGame(1, 0, "LevelKe=1");
        GameS gm = gameS;
        Assert.Equal(35, gm.speed);
        Assert.True(gm.canvasUI.GetComponent<UIS>().DisBarObj.activeSelf);
        Assert.Contains(RenderSettings.skybox, gm.skyboxMat);
        Assert.Equal(RenderSettings.skybox == gm.skyboxMat[0] ? 0x5F / 255f : 0x06 / 255f, RenderSettings.fogColor.r, 3);
        Assert.Equal(8, gm.contJalan.transform.childCount);
        Assert.Equal(gm.landMat[1], gm.contJalan.transform.GetChild(7).GetComponent<MeshRenderer>().material);
        Assert.Equal(30, gm.contEnemy.transform.childCount);
        Assert.Equal(6, Enumerable.Range(0, 30).Count(i => gm.contEnemy.transform.GetChild(i).gameObject.name == "Obstacle(Clone)"));
        VacuumShaders.CurvedWorld.CurvedWorld_Controller cwc = Get<VacuumShaders.CurvedWorld.CurvedWorld_Controller>("curveWorld");
        Assert.InRange(cwc._V_CW_Bend_X, -6, 4);
        Assert.Contains("Ads: ShowBanner", log.ToString().Split("killMax")[1]);

        // The intro text shows at 2 s, but running only begins between 2 and 3.1 s. At that point
        // the camera sits at z -8 and one pooled object is active, then two after 3 s more.
        Cmd("wait 2");
        Assert.Equal("RUN AND KILL!", Get<Text>("InfoObj").text);
        Assert.False(gm.isStarGame);
        Cmd("wait 1.1");
        Assert.True(gm.isStarGame);
        Assert.Equal(-8, Camera.main.transform.localPosition.z, 3);
        Assert.Single(Enumerable.Range(0, 30), i => gm.contEnemy.transform.GetChild(i).gameObject.activeSelf);
        Cmd("wait 3");
        Assert.Equal(2, Enumerable.Range(0, 30).Count(i => gm.contEnemy.transform.GetChild(i).gameObject.activeSelf));
    }

    [Fact]
    public void RunningMovesOn()
    {
        KeGame();
        GameS gm = gameS;
        VacuumShaders.CurvedWorld.CurvedWorld_Controller cwc = Get<VacuumShaders.CurvedWorld.CurvedWorld_Controller>("curveWorld");
        float bendAwal = cwc._V_CW_Bend_X;
        // Bunuh kills an enemy through hitBox and then sends it past LimitTile.
        Bunuh();
        // Passing LimitTile moves the first road tile ahead by eight tile lengths: 8 × 34.435 =
        // 275.48.
        Cmd("send Jalan(Clone) OnTriggerEnter LimitTile");
        Assert.Equal(8 * 34.435f, gm.contJalan.transform.GetChild(0).localPosition.z, 2);

        // Waits as many seconds as jarakCurr is short of 22. The distance bar's x scale should
        // then equal jarakCurr / 30, the single kill fills barKill to a third, and the hero is
        // past z 600.
        Cmd("wait " + (22 - gm.jarakCurr).ToString(System.Globalization.CultureInfo.InvariantCulture));
        UIS uis = gm.canvasUI.GetComponent<UIS>();
        Assert.Equal(gm.jarakCurr / 30, uis.barDist.rectTransform.localScale.x, 3);
        Assert.Equal(34, gm.speed);
        Assert.NotEqual(bendAwal, cwc._V_CW_Bend_X);
        Assert.Equal(gm.coinCurr + " :", uis.coinT.text);
        Assert.Equal(1 / 3f, uis.barKill.fillAmount, 3);
        Assert.True(gm.hero.transform.position.z > 30 * 20);
    }

    [Fact]
    public void ControlsJumpAndAttack()
    {
        KeGame();
        Transform hero = gameS.hero.transform;
        // Before the run starts, A must not turn the hero, so its z angle stays 0.
        Cmd("key A", "wait 0.6");
        Assert.Equal(0, hero.localEulerAngles.z);

        // Once running, A turns the hero to 90 and D back to 0, and a swipe of 300 turns it to
        // -90.
        Cmd("wait 3", "key A", "wait 0.6");
        Assert.Equal(90, hero.localEulerAngles.z, 3);
        Cmd("key D", "wait 0.6");
        Assert.Equal(0, hero.localEulerAngles.z, 3);
        Cmd("swipe 300", "wait 0.6");
        Assert.Equal(-90, hero.localEulerAngles.z, 3);

        // W attacks: the animator gets isAttack and the hit trail lasts 0.25 until 0.6 s later. A
        // swipe of 0 counts as an attack too.
        Cmd("key W");
        Assert.Equal("isAttack", hero.GetComponent<PlayerContS>().anim.state);
        Assert.Equal(0.25f, hero.GetComponent<PlayerContS>().trailHit.time);
        Cmd("wait 0.6");
        Assert.Equal(0, hero.GetComponent<PlayerContS>().trailHit.time);
        Cmd("swipe 0");
        Assert.Equal(0.25f, hero.GetComponent<PlayerContS>().trailHit.time);
    }

    [Fact]
    public void AttackKillsEnemyThatMayChase()
    {
        // LevelKe=3 is used because the enemy can then chase. Chasing does not happen on every
        // trigger, so the Chase trigger is sent up to 50 times until the animator reports isRun.
        KeGame(0, 0, "LevelKe=3");
        TungguEnemy();
        EnemyS enemyS = Get<EnemyS>("Enemy(Clone)");
        Animator anim = enemyS.transform.GetChild(0).GetChild(0).GetComponent<Animator>();
        for (int i = 0; i < 50 && anim.state != "isRun"; i++)
        {
            Cmd("send Chase OnTriggerEnter hero");
        }
        Assert.Equal("isRun", anim.state);

        Cmd("wait 0.5", "key W", "send Hero0 ShowHitCol");
        // Sent straight to this enemy, because GameObject.Find would pick the first active
        // Enemy(Clone), which may be a different one.
        enemyS.gameObject.SendMessage("OnTriggerEnter", "hitBox");
        Cmd("send Hero0 HideHitCol");
        Assert.True(enemyS.isDead);
        Assert.Equal("isDie", anim.state);
        Assert.Equal(1, gameS.killCurr);
        Assert.Equal(1, gameS.coinCurr);
        Assert.True(suara("Attack_0").isPlaying);
        Assert.True(gameS.hero.GetComponent<PlayerContS>().partikelCoin.isPlaying);
    }

    [Fact]
    public void HitByEnemyDies()
    {
        KeGame();
        TungguEnemy();
        // Touching an enemy ends the run at once and saves totalDie as 1. The continue canvas only
        // appears between 0 and 1.1 s later.
        Cmd("send Enemy(Clone) OnTriggerEnter hero");
        Assert.True(gameS.isKelar);
        Assert.True(gameS.hero.GetComponent<PlayerContS>().isDead);
        Assert.Equal(1, PlayerPrefs.GetInt("totalDie"));
        Assert.False(gameS.canvasContinue.activeSelf);

        Cmd("wait 1.1");
        Assert.True(gameS.canvasContinue.activeSelf);
    }

    [Fact]
    public void ContinueAfterVideo()
    {
        KeGame();
        TungguEnemy();
        // Watching the video hides the continue canvas, clears isKelar and sets the hero running
        // again. Play restarts after 3.1 s.
        Cmd("send Enemy(Clone) OnTriggerEnter hero", "wait 1.1", "send canvasContinue klikOK");
        Assert.Contains("Ads: ShowRewardedVideo", log.ToString());
        Assert.False(gameS.canvasContinue.activeSelf);
        Assert.False(gameS.isKelar);
        Assert.Equal("Hero0Anim_Run", gameS.hero.GetComponent<PlayerContS>().anim.state);
        Cmd("wait 3.1");
        Assert.True(gameS.isStarGame);

        TungguEnemy();
        // A second death in the same run goes straight to the result, so continue is offered only
        // once.
        Cmd("send Enemy(Clone) OnTriggerEnter hero", "wait 1.1");
        Assert.False(gameS.canvasContinue.activeSelf);
        Assert.True(gameS.canvasResult.activeSelf);
    }

    [Fact]
    public void PauseResumeRestartHome()
    {
        KeGame();
        // With timeScale 0, the pause frame still reaches full scale within 1 s of waiting while
        // jarakCurr stays frozen.
        Cmd("wait 3.1", "key Escape", "wait 1");
        float jarak = gameS.jarakCurr;
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, gameS.canvasPause.GetComponent<PauseS>().frame.transform.localScale.x, 3);
        Assert.Equal(jarak, gameS.jarakCurr);

        Cmd("send canvasPause klikResume", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.True(gameS.jarakCurr > jarak);

        // Restart reloads the stage, so the distance drops below the value held at the pause.
        Cmd("key Escape", "send canvasPause klikRestart", "wait 0.1");
        Assert.True(gameS.jarakCurr < jarak);

        Cmd("wait 3.1", "key Escape", "send canvasPause klikHome", "wait 0.1");
        Assert.True(Get<MenuM>("MenuM").menuCanvas.activeSelf);
        Assert.True(suara("BGM_MENU").isPlaying);
        Assert.False(suara("BGM_0").isPlaying);
    }

    [Fact]
    public void StoryResultUnlocksNextStage()
    {
        // Three kills and 30 s of running finish stage 0 as COMPLETE. That unlocks stageKe[0]=1,
        // saves totalKill 3, drops BGM_0 to 0.2 and logs an ad after the Kelar line.
        KeGame();
        Bunuh();
        Bunuh();
        Bunuh();
        Cmd("wait 30");
        Assert.Equal("COMPLETE!", Get<Text>("resultT").text);
        Assert.Equal("😈: 3 / 3", Get<Text>("killT").text);
        Assert.Equal(1, GlobalVarS.stageKe[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("stageKe0"));
        Assert.Equal(3, PlayerPrefs.GetInt("totalKill"));
        Assert.Equal(0.2f, suara("BGM_0").volume);
        Assert.Matches("Ads: Show(Interstitial|VideoAds)", log.ToString().Split("Kelar")[1]);

        Cmd("send canvasResult klikRate");
        Assert.Contains("OpenURL: ", log.ToString());
        // Next loads stage 1 with jarakMax 50, a reset kill count and BGM_0 back at 0.5.
        Cmd("send canvasResult klikNext", "wait 0.1");
        Assert.Equal(1, GlobalVarS.stageKeCurr);
        Assert.Equal(50, GlobalVarS.jarakMax);
        Assert.Equal(0, gameS.killCurr);
        Assert.Equal(0.5f, suara("BGM_0").volume);
    }

    [Fact]
    public void SurvivalResultScore()
    {
        KeMenu("LevelKe=3 stageKe3=8");
        Cmd("send menuCanvas klikLevel 3", "send menuCanvas klikSurvival", "wait 0.1");
        Bunuh();
        Bunuh();
        TungguEnemy();
        // Refusing the continue goes to the result after 1.1 s.
        Cmd("send Enemy(Clone) OnTriggerEnter hero", "wait 1.1", "send canvasContinue klikNo", "wait 1.1");
        Assert.Equal(2, gameS.killCurr);
        // The score is coins + 10 × kills + whole distance. For example, 5 coins, 2 kills and 40.7
        // distance give 5 + 20 + 40 = 65.
        int skor = gameS.coinCurr + gameS.killCurr * 10 + (int)gameS.jarakCurr;
        Assert.Equal("Score: " + skor, Get<Text>("scoreT").text);
        Assert.Equal("😈: 2", Get<Text>("killT").text);
        Assert.Equal("GAME OVER!", Get<Text>("resultT").text);

        Cmd("send canvasResult klikHome", "wait 0.1");
        Assert.True(Get<MenuM>("MenuM").menuCanvas.activeSelf);
        Assert.False(suara("BGM_1").isPlaying);
    }
}
