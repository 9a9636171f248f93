using UnityEngine;
using System.Collections.Generic;

public enum GameWindow
{
    None,
    Start,
    GameSet,
    GameEnd,
    Setting,
    Shop,
    Quit,
    LevelSelect,
    DailyBonus
}
[System.Serializable]
public class GameWindowInfo
{
    public bool isDontDestory = true;
    public string Name;
    public string LoadPath;
    public GameWindowInfo(string name, string loadpath, bool dontDestroy=true)
    {
        isDontDestory = dontDestroy;
        Name = name;
        LoadPath = loadpath;
    }
}
/// <summary>
/// Base class for menu windows. Windows are created on demand from Resources and cached by name,
/// and a single static LastWindow tracks which one is open.
/// </summary>
public class GameWindowInterface :MonoBehaviour {

	//窗口接口类
    public GameWindow lastWindow;
    public bool isActivate;
    public System.Action CloseEvent;
    private static GameWindow LastWindow; 
    public static bool isInit;
    public static Dictionary<string,GameWindowInterface> Instance = new Dictionary<string, GameWindowInterface>();
    public static Dictionary<GameWindow,GameWindowInfo> WindowInfo = new Dictionary<GameWindow, GameWindowInfo>();
    static List<GameWindowInterface> allWindow = new List<GameWindowInterface>();
    /// <summary>
    /// Only Shop, DailyBonus and LevelSelect are registered, so opening any other GameWindow throws
    /// KeyNotFoundException. Calling this twice throws on the duplicate Add, which is why every
    /// caller checks isInit first.
    /// </summary>
    public static void InitializeWindowData()
    {
        WindowInfo.Add(GameWindow.Shop,new GameWindowInfo(GameWindow.Shop.ToString(),"ShopWindow",false));
        WindowInfo.Add(GameWindow.DailyBonus, new GameWindowInfo(GameWindow.DailyBonus.ToString(), "DailyBonusWindow",false));
        WindowInfo.Add(GameWindow.LevelSelect, new GameWindowInfo(GameWindow.LevelSelect.ToString(), "LevelWindow", false));
        GameWindowInterface.isInit = true;
    }

    public static GameWindow nowWindow
    {
        get
        {
            return LastWindow;
        }
    }
    public static void ChangeLastWindow(GameWindow window)
    {
        LastWindow = window;
        Debug.Log("改变当前窗口" + LastWindow);
    }
    /// <summary>
    /// Returns the cached window, or builds one if the cached instance was destroyed (a Unity null)
    /// or was never made.
    /// </summary>
    public static GameWindowInterface GetSingle(GameWindowInfo info)
    {
        if (isInit == false)
        {
            InitializeWindowData();
        }
        if (GameWindowInterface.Instance.ContainsKey(info.Name) && GameWindowInterface.Instance[info.Name] != null)
        {
            return GameWindowInterface.Instance[info.Name];
        }
        Debug.Log("不存在:" + info.Name);
        return CreateWindow(info);
    }
    /// <summary>
    /// A stale entry is removed only when its window was destroyed. A live entry under the same key
    /// makes Add throw.
    /// </summary>
    public static void RegiseWindow(GameWindow info,GameWindowInterface wind)
    {
        if (Instance.ContainsKey(info.ToString()) && Instance[info.ToString()]==null)
        {
            Instance.Remove(info.ToString());
            allWindow.Remove(wind);
        }
        Instance.Add(info.ToString(),wind);
        allWindow.Add(wind);
    }
    public static GameWindowInterface GetWindow(GameWindow wind)
    {
        if (isInit == false)
        {
            InitializeWindowData();
        }
        return GetSingle(WindowInfo[wind]);
    }
    /// <summary>
    /// The prefab loads from "Resources/Window/&lt;LoadPath&gt;" and must carry a
    /// GameWindowInterface on its root. The new window is closed at once, so it starts hidden until
    /// OpenWindow runs.
    /// </summary>
    public static GameWindowInterface CreateWindow(GameWindowInfo info)
    {
        if (Instance.ContainsKey(info.Name))
        {
            Instance.Remove(info.Name);
        }
        GameObject newWindow = MonoBehaviour.Instantiate(Resources.Load<GameObject>("Window/" + info.LoadPath));
        if (info.isDontDestory)
        {
            GameObject.DontDestroyOnLoad(newWindow);
        }
        GameWindowInterface mainWindow = newWindow.GetComponent<GameWindowInterface>();
        // Closing here also fires CloseEvent, but a window that was just instantiated normally has
        // no handler yet.
        mainWindow.CloseWindow();
        Instance.Add(info.Name, mainWindow);
        allWindow.Add(mainWindow);
        return mainWindow;
    }
    /// <summary>
    /// Returns false when no window is tracked. A closed window hands LastWindow back to the window
    /// it replaced, which works like a one-level back stack.
    /// </summary>
    public static bool CloseLastWindow()
    {
        Debug.Log("当前窗口"+ LastWindow);
        if (LastWindow != GameWindow.None)
        {
            CloseWindow(LastWindow);
            return true;
        }
        else
        {
            Debug.Log("当前窗口NULL" + LastWindow);
            return false;
        }
    }
    /// <summary>
    /// Order matters. The previous window closes first, so LastWindow now holds whatever that
    /// window remembered, and that value is saved as the back target of the new window.
    /// </summary>
    public static GameWindowInterface OpenWindow( GameWindow wind,bool closeOthers=false)
    {
        if (isInit == false)
        {
            InitializeWindowData();
        }
        CloseLastWindow();
        GameWindowInterface mainWindow = GetSingle(WindowInfo[wind]);
        mainWindow.lastWindow = LastWindow;
        ChangeLastWindow(wind);
        // A window that is already active keeps its state and is not opened again, even though it
        // became LastWindow.
        if(mainWindow.isActivate == true)
        {
            return mainWindow;
        }
        // With closeOthers set, every other active window is also closed, including ones not
        // tracked through LastWindow.
        if (closeOthers == true)
        {
   	        CheckCloseWindow(mainWindow);
        }
        mainWindow.OpenWindow();
        return mainWindow;
    }
    static void CheckCloseWindow(GameWindowInterface mainWindow)
    {
        for (int w = 0; w < allWindow.Count; w++)
		{
			if (allWindow [w] != mainWindow && allWindow [w].isActivate == true)
			{
				allWindow [w].CloseWindow ();
			}
		}
    }
    public static GameWindowInterface CloseWindow(GameWindow wind)
    {
        if (isInit == false)
        {
            InitializeWindowData();
        }
        GameWindowInterface mainWindow = GetSingle(WindowInfo[wind]);
        ChangeLastWindow(mainWindow.lastWindow);
        mainWindow.lastWindow = GameWindow.None; 
        mainWindow.CloseWindow();
        return mainWindow;
    }
    public virtual void OpenWindow()
    {
        isActivate = true;
        this.gameObject.SetActive(true);
    }
    /// <summary>
    /// CloseEvent fires before the object is deactivated, so handlers still see the window active.
    /// </summary>
    public virtual void CloseWindow()
    {
        if (CloseEvent != null)
        {
            CloseEvent();
        }
        isActivate = false;
        this.gameObject.SetActive(false);

    }
    /// <summary>
    /// A window destroyed with its scene leaves allWindow, so closing the others skips it.
    /// </summary>
    void OnDestroy()
    {
        allWindow.Remove(this);
    }
        
}
