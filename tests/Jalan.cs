using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start builds it: a fresh player on the splash, then console commands.
/// </summary>
static class Jalan
{
    public static StringWriter log;

    //---GlobalVarS as a new run of the program has it
    static Dictionary<FieldInfo, object> globalAwal = typeof(GlobalVarS).GetFields(BindingFlags.Static | BindingFlags.Public)
        .ToDictionary(f => f, f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null));

    //---saved progress as key=value lines, then the splash
    public static void Mulai(string prefs = "")
    {
        File.WriteAllText("PlayerPrefs.txt", prefs.Replace(' ', '\n'));
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> f in globalAwal)
        {
            f.Key.SetValue(null, f.Value is Array a ? a.Clone() : f.Value);
        }
        log = new StringWriter();
        Console.SetOut(log);
        Scenes.daftarScene();
        SceneManager.LoadScene("Miverio");
        Engine.Frame();
    }

    public static bool Cmd(params string[] lines)
    {
        bool jalan = true;
        foreach (string line in lines)
        {
            jalan = Engine.Command(line);
        }
        return jalan;
    }

    public static void KeMenu(string prefs = "")
    {
        Mulai(prefs);
        Cmd("wait 2.1", "send MenuM showMenu", "send MenuM hideTitle");
    }

    public static void KeGame(int level = 0, int stage = 0, string prefs = "")
    {
        KeMenu(prefs);
        Cmd("send menuCanvas klikLevel " + level, "send menuCanvas klikStage", "send stageCanvas klikStage " + stage, "wait 0.1");
    }

    //---an enemy, not an obstacle, is on the road
    public static void TungguEnemy()
    {
        while (GameObject.Find("Enemy(Clone)") == null)
        {
            Cmd("wait 0.5");
        }
    }

    public static void Bunuh()
    {
        TungguEnemy();
        Cmd("send Enemy(Clone) OnTriggerEnter hitBox", "send Enemy(Clone) OnTriggerEnter LimitTile");
    }

    public static T Get<T>(string nama) where T : class => GameObject.Find(nama)?.GetComponent<T>();

    public static GameS gameS => Get<GameS>("GM");

    public static AudioSource suara(string nama) => Get<AudioSource>(nama);
}
