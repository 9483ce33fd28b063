// Stand-in for the Unity player (UnityEngine): the frame loop, scene loading, time, input, PlayerPrefs,
// Debug and Application, and a console that plays the game from text commands on standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 1f / 30;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour mb, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<Rutin> routines = new List<Rutin>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneNext;
        static string sceneName;
        static bool building, quit;
        static int frameCount;

        internal class Rutin { public MonoBehaviour mb; public IEnumerator e; public float until; public int frame; }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        //---back to a fresh player: no objects, no pending calls, time 0, PlayerPrefs read again
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            sceneNext = null;
            quit = false;
            PlayerPrefs.data = null;
        }

        internal static MethodInfo Method(Type t, string name)
        {
            if (!methods.TryGetValue((t, name), out MethodInfo m))
                methods[(t, name)] = m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            Method(mb.GetType(), name)?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        //---Awake for each script of an active object in this hierarchy; held back while a scene is built
        internal static void Bangun(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
            }
            foreach (Transform anak in go.transform.anak.ToArray()) Bangun(anak.gameObject);
        }

        internal static void Step(Rutin r)
        {
            r.frame = frameCount;
            // Only WaitForSeconds delays the next step. Any other yielded value, including a
            // nested coroutine, resumes one frame later here, whereas Unity waits for a nested
            // coroutine to finish.
            if (!r.e.MoveNext()) routines.Remove(r);
            else r.until = Time.time + (r.e.Current is WaitForSeconds w ? w.seconds : 0);
        }

        //---klik: a button's click, an animation event or a contact, after the Starts as in Unity's frame
        public static void Frame(Action klik = null)
        {
            frameCount++;
            // Each frame advances a fixed 1/30 s scaled by timeScale, where Unity measures the
            // real time between frames.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.started && mb.enabled && go.activeInHierarchy)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
            klik?.Invoke();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.started && mb.enabled && go.activeInHierarchy) Call(mb, "Update");
            foreach (var i in invokes.OrderBy(i => i.time).ToArray())
            {
                if (i.time > Time.time) break;
                invokes.Remove(i);
                if (!i.mb.gameObject.hancur) Call(i.mb, i.method);
            }
            foreach (Rutin r in routines.ToArray())
            {
                if (!r.mb.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.until <= Time.time && r.frame != frameCount) Step(r);
            }
            DG.Tweening.DOTween.Step();
            Input.keys.Clear();
            Input.touches = new Touch[0];
            if (sceneNext != null) Load();
        }

        //---every root object not kept by DontDestroyOnLoad goes; the registered builder makes the new scene
        static void Load()
        {
            sceneName = sceneNext;
            sceneNext = null;
            foreach (GameObject go in objects.ToArray())
            {
                Transform akar = go.transform;
                while (akar.parent != null) akar = akar.parent;
                if (!akar.gameObject.simpan) go.hancur = true;
            }
            objects.RemoveAll(o => o.hancur);
            invokes.RemoveAll(i => i.mb.gameObject.hancur);
            routines.RemoveAll(r => r.mb.gameObject.hancur);
            DG.Tweening.DOTween.tweens.Clear();
            building = true;
            scenes[sceneName]();
            building = false;
            foreach (GameObject go in objects.ToArray()) Bangun(go);
        }

        #region console
        public static void Run(TextReader input)
        {
            Frame();
            string line;
            while ((line = input.ReadLine()) != null && Command(line)) { }
        }

        //---one command a line; false once the run ends (quit or Application.Quit)
        public static bool Command(string line)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w.FirstOrDefault())
            {
                case null:
                    break;
                case "quit":
                    return false;
                case "wait":
                    for (int i = Mathf.RoundToInt(float.Parse(w[1], CultureInfo.InvariantCulture) / frameTime); i > 0 && !quit; i--) Frame();
                    break;
                case "key":
                    Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
                    Frame();
                    break;
                case "swipe":
                    float dx = float.Parse(w[1], CultureInfo.InvariantCulture);
                    foreach (TouchPhase p in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
                    {
                        Input.touches = new[] { new Touch { phase = p, position = new Vector2(Screen.width / 2 + (p == TouchPhase.Began ? 0 : dx), 960) } };
                        Frame();
                    }
                    break;
                case "send":
                    GameObject go = GameObject.Find(w[1]);
                    if (go == null)
                    {
                        Console.WriteLine("no active object " + w[1]);
                        break;
                    }
                    Frame(() => go.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null));
                    break;
                case "show":
                    Console.WriteLine("scene: " + sceneName);
                    foreach (GameObject o in objects)
                        if (o.activeInHierarchy && o.GetComponent<UI.Text>() is UI.Text t) Console.WriteLine(o.name + ": " + t.text);
                    break;
                default:
                    Console.WriteLine("commands: wait <seconds>, key <KeyCode>, swipe <dx>, send <object> <method> [arg], show, quit");
                    break;
            }
            return !quit;
        }
        #endregion

        internal static void Quit() => quit = true;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { A, D, W, Escape }
    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static List<KeyCode> keys = new List<KeyCode>();
        internal static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 pixels here; Unity reports the actual screen or window width.
        /// </summary>
        public static int width => 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.Quit();
        }

        /// <summary>
        /// Only prints the address; unlike Unity, nothing is opened.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    //---kept in a key=value text file in the working directory, written at each SetInt
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        internal static Dictionary<string, int> data;

        static Dictionary<string, int> Data => data ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Data.ContainsKey(key);

        public static int GetInt(string key) => Data.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Data[key] = value;
            File.WriteAllLines(file, Data.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneNext = sceneName;
    }
}
