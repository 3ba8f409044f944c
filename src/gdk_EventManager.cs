/*
 * Each event name maps to one multicast delegate. The add and remove methods combine handlers into
 * it or take them out, and the entry is dropped once it is empty. Each DispachEvent overload casts
 * the stored delegate to its own Callback shape. Nothing locks the table.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件管理 (事件总线)
/// Listeners are kept per event name; a dispatch calls every listener added under that name whose
/// argument types match. A dispatch with no listener does nothing.
/// </summary>
public class gdk_EventManager
{
    private static gdk_EventManager _instance;
    private Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static gdk_EventManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new gdk_EventManager();
            }
            return _instance;
        }
    }

    private void add(string eventType, Delegate handler)
    {
        Delegate d;
        // If the name is missing, d stays null and Combine(null, handler) returns handler. Combine
        // throws ArgumentException when the stored delegate has a different Callback type, so
        // every listener under one name must use the same shape.
        eventTable.TryGetValue(eventType, out d);
        eventTable[eventType] = Delegate.Combine(d, handler);
    }

    private void remove(string eventType, Delegate handler)
    {
        Delegate d;
        if (!eventTable.TryGetValue(eventType, out d))
        {
            return;
        }
        // Remove takes out the last matching entry, or returns d unchanged if handler is not
        // present. A handler added twice is called twice and needs two removes.
        d = Delegate.Remove(d, handler);
        // Dropping the empty entry means a later dispatch misses the key instead of getting a null
        // delegate.
        if (d == null)
        {
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = d;
        }
    }

    //添加监听
    public void AddEventListener(string eventType, Callback handler)
    {
        add(eventType, handler);
    }

    public void AddEventListener<T>(string eventType, Callback<T> handler)
    {
        add(eventType, handler);
    }

    public void AddEventListener<T, T2>(string eventType, Callback<T, T2> handler)
    {
        add(eventType, handler);
    }

    //移除监听
    public void RemoveEventListener(string eventType, Callback handler)
    {
        remove(eventType, handler);
    }

    public void RemoveEventListener<T>(string eventType, Callback<T> handler)
    {
        remove(eventType, handler);
    }

    public void RemoveEventListener<T, T2>(string eventType, Callback<T, T2> handler)
    {
        remove(eventType, handler);
    }

    //派发事件
    public void DispachEvent(string eventType)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            // When the arguments do not match, the cast gives null and the dispatch does nothing.
            // For example, Callback<int> listeners are never reached by this overload.
            Callback callback = d as Callback;
            if (callback != null)
            {
                // Listeners run in the order they were added, and one that throws stops the rest.
                // Delegates are immutable, so removing a listener during this call does not change
                // the current call.
                callback();
            }
        }
    }

    public void DispachEvent<T>(string eventType, T arg1)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            Callback<T> callback = d as Callback<T>;
            if (callback != null)
            {
                callback(arg1);
            }
        }
    }

    public void DispachEvent<T, T2>(string eventType, T arg1, T2 arg2)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            Callback<T, T2> callback = d as Callback<T, T2>;
            if (callback != null)
            {
                callback(arg1, arg2);
            }
        }
    }
}
