/*
 * Registers the three scene builders with the engine, queues the splash scene and hands control to
 * the console loop. Each builder recreates a scene in code: obj makes a named, tagged GameObject
 * under an optional parent; teks, partikel and panel add components on new children; the builder
 * then fills the scripts' public fields. Builders run inside Engine.Load while Awake is held back,
 * so every field is wired before any script wakes. Child order is kept on purpose because scripts
 * reach objects by index, for example StageS reading child 1 of each stage as its lock label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using VacuumShaders.CurvedWorld;

/// <summary>
/// The start: builds each scene the scripts load, as its scene file would (objects, tags, components,
/// field values, child order), loads the splash and plays on the console's commands.
/// </summary>
public class Scenes
{
    /// <summary>
    /// The builders must be registered before the first load. LoadScene only records the name, so
    /// Miverio is built at the end of the first frame that Run plays.
    /// </summary>
    static void Main()
    {
        daftarScene();
        SceneManager.LoadScene("Miverio");
        Engine.Run(System.Console.In);
    }

    /// <summary>
    /// These keys must match the names given to SceneManager.LoadScene. Load indexes the dictionary
    /// directly, so an unregistered name throws KeyNotFoundException.
    /// </summary>
    public static void daftarScene()
    {
        Engine.AddScene("Miverio", buatMiverio);
        Engine.AddScene("MenuS", buatMenu);
        Engine.AddScene("GameS", buatGame);
    }

    #region helper

    /// <summary>
    /// With induk null the object is a root. Load decides by the root whether an object survives a
    /// scene change, so children go or stay with their root.
    /// </summary>
    static GameObject obj(string nama, GameObject induk = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(nama);
        go.tag = tag;
        go.transform.SetParent(induk == null ? null : induk.transform);
        return go;
    }

    /// <summary>
    /// Each label gets its own new child object named nama, and the Text is returned so callers can
    /// keep it in a field.
    /// </summary>
    static Text teks(string nama, GameObject induk, string isi)
    {
        Text t = obj(nama, induk).AddComponent<Text>();
        t.text = isi;
        return t;
    }

    static ParticleSystem partikel(string nama, GameObject induk)
    {
        return obj(nama, induk).AddComponent<ParticleSystem>();
    }

    //---canvas panel, tertutup, frame dengan judul di child 0
    static T panel<T>(string nama, string judul) where T : UIAnim, new()
    {
        GameObject canvas = obj(nama);
        // Panels start hidden. Frame runs Start and Update only for scripts on active objects, so
        // the panel's script first starts once something activates the canvas.
        canvas.SetActive(false);
        T ui = canvas.AddComponent<T>();
        ui.frame = obj("frame", canvas);
        teks(nama + "Title", ui.frame, judul);
        return ui;
    }

    #endregion

    #region Miverio

    static void buatMiverio()
    {
        // SoundManager's Awake calls DontDestroyOnLoad, so this object and its AudioSource
        // children outlive the splash scene. Sounds are looked up by child name, so these names
        // are the keys callers pass.
        GameObject sound = obj("SoundManager");
        sound.AddComponent<SoundManager>();
        foreach (string nama in new[] { "Attack_0", "Attack_1", "BGM_0", "BGM_1", "BGM_MENU", "BumbResult", "Click",
            "Count", "GameOver", "Hit", "Jump", "LevelUp", "StarUp", "Win", "Woosh" })
        {
            AudioSource audio = obj(nama, sound).AddComponent<AudioSource>();
            // Only the three BGM entries loop and are set to half volume; the rest play once at
            // the AudioSource's default volume.
            audio.loop = nama.StartsWith("BGM");
            if (audio.loop)
            {
                audio.volume = 0.5f;
            }
        }

        //---akhir animasi splash
        obj("Miverio").AddComponent<MiverioS>().Invoke("kelarAnimMiverio", 2f);
    }

    #endregion

    #region Menu

    static void buatMenu()
    {
        // Tagged MenuM because StageS finds this script with FindGameObjectWithTag in its Start.
        MenuM menuM = obj("MenuM", null, "MenuM").AddComponent<MenuM>();
        // Unlike the panels below, the title canvas is left active, so it is the one showing when
        // the scene opens.
        menuM.titleCanvas = obj("titleCanvas");
        teks("titleT", menuM.titleCanvas, "TAP TO START");

        //---main menu
        MenuS menuS = panel<MenuS>("menuCanvas", "MAIN MENU");
        menuM.menuCanvas = menuS.gameObject;
        menuS.bg = obj("bg", menuS.gameObject).AddComponent<Image>();
        menuS.statusT = teks("statusT", menuS.frame, "");
        menuS.priceT = teks("priceT", menuS.frame, "");
        menuS.barExp = obj("barExp", menuS.frame);
        for (int i = 0; i < GlobalVarS.starMax; i++)
        {
            obj("star" + (i + 1), menuS.barExp).AddComponent<Image>();
        }
        menuS.CharObj = obj("CharObj", menuS.frame);
        for (int i = 0; i < 5; i++)
        {
            obj("Hero" + i, menuS.CharObj).AddComponent<Animator>();
        }
        menuS.Tup = obj("Tup", menuS.frame).AddComponent<Button>();
        teks("TupT", menuS.Tup.gameObject, "UPGRADE");
        menuS.contLevel = obj("contLevel", menuS.frame);
        for (int i = 0; i < 4; i++)
        {
            // Each level card keeps this child order: levelT at 0, icon at 1, lockLevel at 2.
            GameObject level = obj("level" + (i + 1), menuS.contLevel);
            level.AddComponent<Image>();
            teks("levelT" + (i + 1), level, "Level " + (i + 1));
            obj("icon", level).AddComponent<Image>();
            teks("lockLevel" + (i + 1), level, "LOCKED");
        }
        menuS.UpPart = partikel("UpPart", menuS.frame);
        menuS.coinPart = partikel("coinPart", menuS.frame);

        //---story mode stage
        StageS stageS = panel<StageS>("stageCanvas", "STORY MODE");
        menuM.stageCanvas = stageS.gameObject;
        stageS.contStage = obj("contStage", stageS.frame);
        for (int i = 0; i < 9; i++)
        {
            // Each stage keeps stageT as child 0 and lockStage as child 1, the index
            // StageS.cekStage toggles. Children are added in stage order, so child i is stage i +
            // 1.
            GameObject stage = obj("stage" + (i + 1), stageS.contStage);
            teks("stageT" + (i + 1), stage, "Stage " + (i + 1));
            teks("lockStage" + (i + 1), stage, "LOCKED");
        }

        menuM.creditCanvas = panel<CreditS>("creditCanvas", "CREDITS").gameObject;
        menuM.exitCanvas = panel<ExitS>("exitCanvas", "EXIT GAME?").gameObject;
        InfoS infoS = panel<InfoS>("infoCanvas", "INFO");
        menuM.infoCanvas = infoS.gameObject;
        teks("infoT", infoS.frame, "");

        //---background: hero dan enemy lari bolak balik
        GameObject menuAnim = obj("menuAnim");
        GameObject hero = obj("hero", menuAnim);
        obj("heroChar", hero).AddComponent<Animator>();
        // The enemy group hangs under hero at local z -3, so it moves together with the hero.
        GameObject enemy = obj("enemy", hero);
        enemy.transform.localPosition = new Vector3(0, 0, -3);
        obj("enemy0", enemy).AddComponent<Animator>();
        obj("enemy1", enemy).AddComponent<Animator>();
        menuAnim.AddComponent<MenuAnimS>();
    }

    #endregion

    #region Game

    static void buatGame()
    {
        //---prefab
        GameObject prefabs = obj("Prefabs");
        // Templates sit under an inactive root, so their scripts never start or update; only
        // references to them are handed to GameS and EnemyManagerS.
        prefabs.SetActive(false);
        GameObject jalan = obj("Jalan", prefabs);
        jalan.AddComponent<MeshRenderer>();
        jalan.AddComponent<TileS>();
        jalan.AddComponent<Collider>();
        GameObject enemy = obj("Enemy", prefabs);
        enemy.AddComponent<Collider>();
        obj("monster", obj("contMon", enemy)).AddComponent<Animator>();
        GameObject chase = obj("Chase", enemy);
        chase.AddComponent<EnChaseS>();
        chase.AddComponent<Collider>();
        enemy.AddComponent<EnemyS>().tipeEnemy = 1;
        GameObject obstacle = obj("Obstacle", prefabs);
        obstacle.AddComponent<Collider>();
        obj("contMon", obstacle);
        obstacle.AddComponent<EnemyS>().tipeEnemy = 2;

        //---curve world dulu, GameS.Start memakainya
        GameObject curve = obj("curveWorld");
        curve.AddComponent<CurvedWorld_Controller>();
        CurveWorldS curveWS = curve.AddComponent<CurveWorldS>();

        //---hero
        GameObject hero = obj("hero", null, "Player");
        PlayerContS playerContS = hero.AddComponent<PlayerContS>();
        hero.AddComponent<Collider>();
        GameObject contHero = obj("contHero", hero);
        for (int i = 0; i < 5; i++)
        {
            GameObject heroObj = obj("Hero" + i, contHero);
            heroObj.AddComponent<Animator>();
            heroObj.AddComponent<PlayerS>();
        }
        playerContS.partikelHit = partikel("partikelHit", hero);
        playerContS.partikelDie = partikel("partikelDie", hero);
        playerContS.partikelCoin = partikel("partikelCoin", hero);
        // Tagged PlayerHit and created inactive, so it stays off until a script activates it.
        GameObject hitBox = obj("hitBox", hero, "PlayerHit");
        hitBox.AddComponent<Collider>();
        hitBox.SetActive(false);
        playerContS.partikelJump = partikel("partikelJump", hero);
        GameObject trail = obj("trail", hero);
        trail.AddComponent<TrailRenderer>();
        trail.AddComponent<TrailS>();
        GameObject cam = obj("camera", hero, "MainCamera");
        cam.AddComponent<Camera>();
        CamS camS = cam.AddComponent<CamS>();
        // pos and rot pair up by index. View 0 sits at local (0, 3, 8), turned 180 degrees about y
        // to face toward -z. View 1 sits at (0, 4, -8), facing +z with a 20 degree pitch.
        camS.pos = new[] { new Vector3(0, 3, 8), new Vector3(0, 4, -8) };
        camS.rot = new[] { new Vector3(15, 180, 0), new Vector3(20, 0, 0) };
        GameObject limit = obj("LimitTile", hero, "LimitTile");
        limit.AddComponent<Collider>();
        // As a child of hero, this marker stays at local z -40 from the hero wherever it moves.
        limit.transform.localPosition = new Vector3(0, 0, -40);

        GameObject contJalan = obj("contJalan");
        GameObject contEnemy = obj("contEnemy");
        EnemyManagerS enemyManagerS = contEnemy.AddComponent<EnemyManagerS>();
        // The chained assignment makes all four fields share one array holding only the Enemy
        // template. Changing an element through one field changes it for all four.
        enemyManagerS.enemyPrefS1 = enemyManagerS.enemyPrefS2 = enemyManagerS.enemyPrefS3 = enemyManagerS.enemyPrefS4 = new[] { enemy };
        enemyManagerS.obtPrefS1 = enemyManagerS.obtPrefS2 = enemyManagerS.obtPrefS3 = enemyManagerS.obtPrefS4 = new[] { obstacle };

        //---UI
        UIS uis = obj("canvasUI").AddComponent<UIS>();
        uis.coinT = teks("coinT", uis.gameObject, "0 :");
        uis.DisBarObj = obj("DisBarObj", uis.gameObject);
        uis.barDist = obj("barDist", uis.DisBarObj).AddComponent<Image>();
        obj("barDistEnd", uis.barDist.gameObject).transform.localPosition = new Vector3(600, 0, 0);
        uis.barDistIc = obj("barDistIc", uis.DisBarObj).AddComponent<Image>();
        uis.KillObj = obj("KillObj", uis.gameObject);
        uis.barKill = obj("barKill", uis.KillObj).AddComponent<Image>();
        uis.InfoObj = teks("InfoObj", uis.gameObject, "RUN AND KILL!").gameObject;
        uis.InfoObj.SetActive(false);

        PauseS pauseS = panel<PauseS>("canvasPause", "PAUSE");
        ContinueS continueS = panel<ContinueS>("canvasContinue", "CONTINUE?");
        continueS.uiT = teks("uiT", continueS.frame, "");
        ResultS resultS = panel<ResultS>("canvasResult", "RESULT");
        resultS.lsT = teks("lsT", resultS.frame, "");
        resultS.resultT = teks("resultT", resultS.frame, "");
        resultS.killT = teks("killT", resultS.frame, "");
        resultS.coinT = teks("coinT", resultS.frame, "");
        resultS.scoreT = teks("scoreT", resultS.frame, "");
        resultS.ContBtn = teks("ContBtn", resultS.frame, "HOME  RESTART  RATE").gameObject;
        // ContBtn starts hidden and Tnext is its child, so NEXT can only show while ContBtn does.
        resultS.ContBtn.SetActive(false);
        resultS.Tnext = teks("Tnext", resultS.ContBtn, "NEXT").gameObject;
        resultS.ContPartikel = obj("ContPartikel", resultS.frame);
        // winPart is kept in no field; it is reachable only as ContPartikel's child 0.
        partikel("winPart", resultS.ContPartikel);
        resultS.dustPart = partikel("dustPart", resultS.frame);

        //---GM
        GameS gameS = obj("GM", null, "GM").AddComponent<GameS>();
        gameS.canvasUI = uis.gameObject;
        gameS.canvasPause = pauseS.gameObject;
        gameS.canvasContinue = continueS.gameObject;
        gameS.canvasResult = resultS.gameObject;
        gameS.hero = hero;
        gameS.jalanPref = jalan;
        gameS.contJalan = contJalan;
        gameS.contEnemy = contEnemy;
        gameS.enemyManagerS = enemyManagerS;
        gameS.curveWS = curveWS;
        // The materials carry only names: skyboxMat index 0 is skyDay and index 1 is skyNight, and
        // landMat indexes 0 to 3 are named land1 to land4.
        gameS.skyboxMat = new[] { new Material { name = "skyDay" }, new Material { name = "skyNight" } };
        gameS.landMat = new Material[4];
        for (int i = 0; i < 4; i++)
        {
            gameS.landMat[i] = new Material { name = "land" + (i + 1) };
        }
    }

    #endregion
}
