// Working replacement for NotificationCenter (a community Unity script), written from the game's
// calls: observers get a posted notification by SendMessage to their method of the same name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;
        public Hashtable data;

        public Notification(Component aSender, string aName)
        {
            sender = aSender;
            name = aName;
        }

        public Notification(Component aSender, string aName, Hashtable aData)
        {
            sender = aSender;
            name = aName;
            data = aData;
        }
    }

    private static NotificationCenter defaultCenter;

    private readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    static NotificationCenter()
    {
        Engine.Resetting += () => defaultCenter = null;
    }

    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
            {
                defaultCenter = new NotificationCenter();
            }
            return defaultCenter;
        }
    }

    /// <summary>Adds the observer for that name (once; adding it again does nothing).</summary>
    public void AddObserver(Component observer, string name)
    {
        if (observer == null || string.IsNullOrEmpty(name))
        {
            return;
        }
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            list = new List<Component>();
            observers[name] = list;
        }
        if (!list.Contains(observer))
        {
            list.Add(observer);
        }
    }

    public void PostNotification(Component aSender, string aName)
    {
        PostNotification(new Notification(aSender, aName));
    }

    public void PostNotification(Component aSender, string aName, Hashtable aData)
    {
        PostNotification(new Notification(aSender, aName, aData));
    }

    /// <summary>
    /// Sends the notification to each observer of its name, in the order they were added. Destroyed
    /// observers are dropped; one with no method of that name logs an error and the rest still get it;
    /// one on an inactive object gets nothing (as SendMessage does).
    /// </summary>
    public void PostNotification(Notification aNotification)
    {
        List<Component> list;
        if (aNotification == null || aNotification.name == null || !observers.TryGetValue(aNotification.name, out list))
        {
            return;
        }
        string name = aNotification.name;
        foreach (Component observer in list.ToArray())
        {
            if (observer == null)
            {
                continue;
            }
            if (!HasReceiver(observer, name))
            {
                Debug.LogError("[NotificationCenter] " + observer.name + " observes " + name + " but has no method " + name);
                continue;
            }
            try
            {
                observer.SendMessage(name, aNotification, SendMessageOptions.DontRequireReceiver);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        list.RemoveAll(o => o == null);
    }

    /// <summary>Whether a MonoBehaviour of the observer's GameObject has that method, with no parameter or one that takes the Notification.</summary>
    private static bool HasReceiver(Component observer, string name)
    {
        foreach (MonoBehaviour b in observer.GetComponents<MonoBehaviour>())
        {
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Notification))))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
