/*
 * Checks the rules behind the jobs with data rows. Each row sets progress through prefs or writes
 * game fields such as killCurr and isDead directly. It then triggers the step and compares texts,
 * saved PlayerPrefs and GlobalVarS.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Jalan;

/// <summary>
/// The rules the jobs rest on: progress unlocking, the upgrade steps, the continue countdown and
/// the spawning speed-up.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Each row gives the prefs, the level and stage played, the kills and death set before the
    /// result, and the expected title and saved progress. For example, stage 1 with stageKe0=3
    /// keeps stageKe0 at 3. Level 1 stage 8 raises LevelKe to 2, while level 3 stage 8 leaves it at
    /// 3. A dead hero gets FAILED even with 3 kills.
    /// </summary>
    [Theory]
    [InlineData("stageKe0=3", 0, 1, 7, false, "COMPLETE!", 0, 3)]
    [InlineData("", 0, 0, 3, true, "FAILED!", 0, 0)]
    [InlineData("", 0, 0, 2, false, "NOT COMPLETE!", 0, 0)]
    [InlineData("LevelKe=1 stageKe1=8", 1, 8, 45, false, "COMPLETE!", 2, 8)]
    [InlineData("stageKe0=8", 0, 0, 3, false, "COMPLETE!", 0, 8)]
    [InlineData("LevelKe=3 stageKe3=8", 3, 8, 65, false, "COMPLETE!", 3, 8)]
    public void KelarAnimKillUnlocksProgress(string prefs, int level, int stage, int kill, bool mati, string hasil, int levelKe, int stageKe)
    {
        KeGame(level, stage, prefs);
        gameS.killCurr = kill;
        gameS.hero.GetComponent<PlayerContS>().isDead = mati;
        Cmd("send GM showResult", "wait 1.1");

        Assert.Equal(hasil, Get<Text>("resultT").text);
        Assert.Equal(levelKe, PlayerPrefs.HasKey("LevelKe") ? PlayerPrefs.GetInt("LevelKe") : 0);
        Assert.Equal(stageKe, PlayerPrefs.GetInt("stageKe" + level));
        Assert.Equal(hasil == "COMPLETE!", GameObject.Find("Tnext") != null);
    }

    /// <summary>
    /// Five stars with enough coins raise LevelHero by one. Stars reset to 0 except on reaching
    /// hero 4, where 5 remain, and the upgrade button stays usable only below 4.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 0, 105)]
    [InlineData(3, 4, 5, 125)]
    public void FullStarsLevelUpTheHero(int hero, int heroBaru, int star, int price)
    {
        KeMenu("totalCoin=500 priceStar=60 starCurr=5 LevelHero=" + hero);
        MenuS menuS = Get<MenuS>("menuCanvas");
        Cmd("send menuCanvas klikUpgrade");

        Assert.Equal(heroBaru, PlayerPrefs.GetInt("LevelHero"));
        Assert.Equal(star, GlobalVarS.starCurr);
        Assert.Equal(price, PlayerPrefs.GetInt("priceStar"));
        Assert.True(menuS.CharObj.transform.GetChild(heroBaru).gameObject.activeSelf);
        Assert.False(menuS.CharObj.transform.GetChild(hero).gameObject.activeSelf);
        Assert.True(menuS.UpPart.isPlaying);
        Assert.Equal(heroBaru < 4, menuS.Tup.interactable);
    }

    [Fact]
    public void ContinueCountdownEndsInResult()
    {
        KeGame();
        TungguEnemy();
        // After 5.8 s the counter reads 0 with no result yet, and by 6.2 s the result has replaced
        // the continue canvas.
        Cmd("send Enemy(Clone) OnTriggerEnter hero", "wait 5.8");
        Assert.Equal("CONTINUE WITH WATCH VIDEO?.. (0)", Get<Text>("uiT").text);
        Assert.False(gameS.canvasResult.activeSelf);

        Cmd("wait 0.4");
        Assert.False(gameS.canvasContinue.activeSelf);
        Assert.True(gameS.canvasResult.activeSelf);
    }

    [Fact]
    public void EverySecondHiddenEnemySpeedsSpawningUp()
    {
        KeGame();
        TungguEnemy();
        // Enemies passing LimitTile unseen shorten the spawn interval: 3 after the first, then
        // 2.75 after the second.
        Cmd("send Enemy(Clone) OnTriggerEnter LimitTile");
        Assert.Equal(3, gameS.timerEnemy);

        TungguEnemy();
        Cmd("send Enemy(Clone) OnTriggerEnter LimitTile");
        Assert.Equal(2.75f, gameS.timerEnemy);
    }
}
