// The host's commands and the helpers its scene and prefab builders share. Each builder makes the
// GameObjects a scene file or prefab would hold, with the game's components and their inspector
// fields set; a wired object is named after its component's class or the field it fills.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
    public const float FrameTime = 1f / 30;

    static readonly Dictionary<string, int> names = new Dictionary<string, int>();

    /// <summary>A fresh start of the game: the engine and the game's static state cleared, Cover loaded.</summary>
    public static void Start(string scene = "Cover")
    {
        Engine.Reset();
        EffectHint.CacheEffect.Clear();
        FreeModHit.ClearHit();
        ConsoleStart.OpenCheat = false;
        GameConfiguration.ChangeGameMode(GameMode.Treasure_hunt);
        if (GameWindowInterface.nowWindow != GameWindow.None)
        {
            GameWindowInterface.ChangeLastWindow(GameWindow.None);
        }
        FrontScenes();
        GarageScenes();
        LevelScenes();
        TreasureScenes();
        PartScenes();
        SceneManager.LoadScene(scene);
        // The load happens at the end of the first frame; then the scene starts and its opening
        // tweens play.
        Engine.Frame(FrameTime);
        Engine.Run(0.5f);
    }

    static partial void FrontScenes();
    static partial void GarageScenes();
    static partial void LevelScenes();
    static partial void TreasureScenes();
    static partial void PartScenes();

    // Parts that one area's builder adds to another's objects: the ingame scene calls them.
    static partial void TreasureParts(TreasureManage manage, Transform canvas);
    static partial void LevelParts(GameObject level, int index);
    static partial void BusParts(GameObject bus);

    /// <summary>Runs one command line: click, key, button, axis, touch, leave, wait or screen.</summary>
    public static void Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return;
        }
        try
        {
            switch (w[0])
            {
                case "click":
                    Click(Find(w[1]), w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
                    Engine.Frame(FrameTime);
                    break;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(w[1], true));
                    Engine.Frame(FrameTime);
                    break;
                case "button":
                    Engine.PressButton(string.Join(" ", w.Skip(1)));
                    Engine.Frame(FrameTime);
                    break;
                case "axis":
                    CnControls.CnInputManager.SetAxis(w[1], Number(w[2]));
                    break;
                case "touch":
                    Engine.Touch(Find(w[1]), Find(w[2]));
                    Engine.Frame(FrameTime);
                    break;
                case "leave":
                    Engine.Leave(Find(w[1]), Find(w[2]));
                    Engine.Frame(FrameTime);
                    break;
                case "wait":
                    Engine.Run(Number(w[1]));
                    break;
                case "screen":
                    Console.Write(Screen());
                    break;
                default:
                    Console.WriteLine("Unknown command: " + w[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("Can't do '" + line + "': " + e.Message);
        }
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            throw new ArgumentException("no active object named " + name);
        }
        return go;
    }

    /// <summary>A press on a button or toggle: the public method of that name on the object's scripts.</summary>
    static void Click(GameObject go, string method, string arg)
    {
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = m.GetParameters();
                bool pointer = ps.Length == 1 && ps[0].ParameterType == typeof(PointerEventData);
                if (m.Name != method || !pointer && ps.Length != (arg == null ? 0 : 1))
                {
                    continue;
                }
                object[] args = ps.Length == 0 ? new object[0]
                    : new[] { pointer ? new PointerEventData(null) : Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture) };
                try
                {
                    m.Invoke(mb, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
                return;
            }
        }
        throw new ArgumentException(go.name + " has no " + method);
    }

    /// <summary>The loaded scene's name, then each active Text as "name: text", but those a tween hides at scale 0.</summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Transform up = t.transform;
            while (up != null && up.localScale.x != 0)
            {
                up = up.parent;
            }
            if (up == null)
            {
                sb.Append(t.name + ": " + t.text + "\n");
            }
        }
        return sb.ToString();
    }

    // ---- for the builders ----

    static void Scene(string name, Action build)
    {
        Engine.RegisterScene(name, () =>
        {
            names.Clear();
            build();
        });
    }

    static void Prefab(string path, Func<GameObject> build)
    {
        Engine.RegisterPrefab(path, () =>
        {
            Dictionary<string, int> saved = new Dictionary<string, int>(names);
            names.Clear();
            GameObject go = build();
            names.Clear();
            foreach (KeyValuePair<string, int> kv in saved)
            {
                names[kv.Key] = kv.Value;
            }
            return go;
        });
    }

    /// <summary>A new object under parent; a second of the same name gets a number.</summary>
    static GameObject Obj(string name, Component parent = null)
    {
        names.TryGetValue(name, out int n);
        names[name] = n + 1;
        GameObject go = new GameObject(n == 0 ? name : name + (n + 1));
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    /// <summary>A new object named after T (or the name given) carrying a T.</summary>
    static T Add<T>(Component parent, string name = null) where T : Component
    {
        return Obj(name ?? typeof(T).Name, parent).AddComponent<T>();
    }

    static Text Label(Component parent, string name, string text = "")
    {
        Text t = Add<Text>(parent, name);
        t.text = text;
        return t;
    }

    /// <summary>A UITween of that name on go, shown or hidden at the start.</summary>
    static UITween Tween(GameObject go, string tweenName, bool shown = false)
    {
        UITween t = go.AddComponent<UITween>();
        t.tweenName = tweenName;
        t.isShow = shown;
        return t;
    }
}
