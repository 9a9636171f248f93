// Working replacement for NotificationCenter (a community Unity script), written from the game's
// calls: observers get a posted notification by SendMessage to their method of the same name.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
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

    public void AddObserver(Component observer, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            list = observers[name] = new List<Component>();
        }
        if (!list.Contains(observer))
        {
            list.Add(observer);
        }
    }

    /// <summary>
    /// Sends the notification to each observer of its name, in the order they were added: destroyed
    /// ones and those on inactive objects are skipped; one with no such method logs an error
    /// (SendMessage's) and the rest still get it.
    /// </summary>
    public void PostNotification(Component aSender, string aName, Hashtable aData = null)
    {
        List<Component> list;
        if (!observers.TryGetValue(aName, out list))
        {
            return;
        }
        Notification note = new Notification { sender = aSender };
        foreach (Component observer in list.ToArray())
        {
            if (observer != null && observer.gameObject.activeInHierarchy)
            {
                observer.SendMessage(aName, note);
            }
        }
    }
}
