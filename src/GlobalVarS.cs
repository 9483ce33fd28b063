/*
 * Holds game-wide state in static fields shared across scenes: hero upgrade progress, lifetime
 * totals, unlocked levels and stages, and the current level and stage with their distance and kill
 * targets. loadVarAll reads the persisted subset from PlayerPrefs and saveVar writes one named
 * field back. setJarakMax and setKillMax look up the current targets from two 4-by-9 tables
 * indexed by level and stage.
 */
using UnityEngine;

public class GlobalVarS
{
    public static int LevelHero = 0;
    public static int starCurr = 0;
    public static int starMax = 5;
    public static int priceStar = 5;

    public static int gameMode = 0;

    public static float jarakMax = 10;
    public static int killMax = 10;


    public static int sceneKe = 0;
    public static int totalCoin=0;
    public static int totalKill = 0;

    public static int totalDie = 0;

    /// <summary>
    /// LevelKeCurr and stageKeCurr select the level and stage being played. LevelKe and stageKe
    /// record the highest unlocked ones, and only these two are persisted.
    /// </summary>
    public static int LevelKeCurr = 0;
    public static int LevelKe = 0;
    public static int stageKeCurr =0;
    /// <summary>
    /// One unlocked-stage index per level, 0 to 8, saved under the keys stageKe0 to stageKe3.
    /// </summary>
    public static int[] stageKe = new int[4];

    /// <summary>
    /// Rows are levels 0-3 and columns are stages 0-8; LevelKeCurr and stageKeCurr must stay inside
    /// these bounds or the lookups throw.
    /// </summary>
    public static float[,] arrJarakMaxLv = new float[,] { 
        { 30,50,65,75,85,90,105,105,110 },
        { 100,115,115,125,125,135,140,150,165 },
        { 160,165,165,170,170,180,180,185,190 },
        { 180,180,190,200,200,205,210,210,215 }};

    public static int[,] arrTargetKill = new int[,] { 
        { 3,7,10,15,20,25,28,30,32 },
        { 30,33,35,38,40,40,42,45,45 },
        { 42,45,47,47,49,50,50,53,55 },
        { 50,52,55,57,59,60,60,63,65 }};

    public static void setJarakMax()
    {
        // Example: LevelKeCurr 1 and stageKeCurr 2 give jarakMax 115 here and killMax 35 in
        // setKillMax.
        jarakMax = arrJarakMaxLv[LevelKeCurr, stageKeCurr];
        Debug.Log("jarakMax: " + jarakMax);
    }

    public static void setKillMax()
    {
        killMax = arrTargetKill[LevelKeCurr, stageKeCurr];
        Debug.Log("killMax: " + killMax);
    }

    public static void loadVarAll()
    {
        // Each field is overwritten only when its key exists, so a first run keeps the static
        // defaults above.
        if (PlayerPrefs.HasKey("LevelHero"))
        {
            LevelHero = PlayerPrefs.GetInt("LevelHero");
        }

        if (PlayerPrefs.HasKey("starCurr"))
        {
            starCurr = PlayerPrefs.GetInt("starCurr");
        }

        if (PlayerPrefs.HasKey("priceStar"))
        {
            priceStar = PlayerPrefs.GetInt("priceStar");
        }

        if (PlayerPrefs.HasKey("totalCoin"))
        {
            totalCoin = PlayerPrefs.GetInt("totalCoin");
        }

        if (PlayerPrefs.HasKey("totalKill"))
        {
            totalKill = PlayerPrefs.GetInt("totalKill");
        }

        if (PlayerPrefs.HasKey("totalDie"))
        {
            totalDie = PlayerPrefs.GetInt("totalDie");
        }

        if (PlayerPrefs.HasKey("LevelKe"))
        {
            LevelKe = PlayerPrefs.GetInt("LevelKe");
        }

        if (PlayerPrefs.HasKey("stageKe0"))
        {
            stageKe[0] = PlayerPrefs.GetInt("stageKe0");
        }

        if (PlayerPrefs.HasKey("stageKe1"))
        {
            stageKe[1] = PlayerPrefs.GetInt("stageKe1");
        }

        if (PlayerPrefs.HasKey("stageKe2"))
        {
            stageKe[2] = PlayerPrefs.GetInt("stageKe2");
        }

        if (PlayerPrefs.HasKey("stageKe3"))
        {
            stageKe[3] = PlayerPrefs.GetInt("stageKe3");
        }
    }

    /// <summary>
    /// The argument must match a field name exactly; any other string writes nothing. ResultS
    /// builds the stageKe keys by appending the level index.
    /// </summary>
    public static void saveVar(string isi)
    {
        if (isi == "LevelHero")
        {
            PlayerPrefs.SetInt("LevelHero", LevelHero);
        }
        else if (isi == "starCurr")
        {
            PlayerPrefs.SetInt("starCurr", starCurr);
        }
        else if (isi == "priceStar")
        {
            PlayerPrefs.SetInt("priceStar", priceStar);
        }
        else if (isi == "totalCoin")
        {
            PlayerPrefs.SetInt("totalCoin", totalCoin);
        }
        else if (isi == "totalKill")
        {
            PlayerPrefs.SetInt("totalKill", totalKill);
        }
        else if (isi == "totalDie")
        {
            PlayerPrefs.SetInt("totalDie", totalDie);
        }
        else if (isi == "LevelKe")
        {
            PlayerPrefs.SetInt("LevelKe", LevelKe);
        }
        else if (isi == "stageKe0")
        {
            PlayerPrefs.SetInt("stageKe0", stageKe[0]);
        }
        else if (isi == "stageKe1")
        {
            PlayerPrefs.SetInt("stageKe1", stageKe[1]);
        }
        else if (isi == "stageKe2")
        {
            PlayerPrefs.SetInt("stageKe2", stageKe[2]);
        }
        else if (isi == "stageKe3")
        {
            PlayerPrefs.SetInt("stageKe3", stageKe[3]);
        }
    }

}
