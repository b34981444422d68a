// Stand-in for NGUI's EventDelegate: a handler bound by name to a method of a MonoBehaviour (any access), or a plain callback.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    // Instantiate remaps target (or the callback's target) to the copied component.
    MonoBehaviour target;
    string methodName;
    Callback callback;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public void Execute()
    {
        if (callback != null)
        {
            callback();
            return;
        }
        if (target == null || string.IsNullOrEmpty(methodName)) return;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (System.Type t = target.GetType(); t != null; t = t.BaseType)
        {
            // Only a method with no parameters is looked up here, while NGUI's EventDelegate can
            // also call methods with parameters, taking their values from its parameter list.
            MethodInfo m = t.GetMethod(methodName, flags, null, System.Type.EmptyTypes, null);
            if (m != null)
            {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
        Debug.LogWarning("EventDelegate: no method " + methodName + " on " + target.GetType().Name);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null) list[i].Execute();
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }
}
