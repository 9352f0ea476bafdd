using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Delivers a notification by calling the observer's parameterless method of the same name, public
/// or not (as Unity's SendMessage does).
/// </summary>
public class NotificationCenter
{
    public static readonly NotificationCenter DefaultCenter = new NotificationCenter();

    private readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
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

    public void RemoveObserver(Component observer, string name)
    {
        List<Component> list;
        if (observers.TryGetValue(name, out list))
        {
            list.Remove(observer);
        }
    }

    public void PostNotification(Component sender, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            return;
        }
        // A copy, because an observer may remove itself while it is called.
        foreach (Component observer in list.ToArray())
        {
            if (observer == null)
            {
                continue;
            }
            MethodInfo method = observer.GetType().GetMethod(name,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(observer, null);
            }
        }
    }
}
