/*
 * A registry of events keyed by name, with four static front ends for zero to three arguments that
 * all store into the single s_EventTable as (GameObject, Delegate) pairs. A broadcast asks
 * Handlers for delegates of the wanted type only. Listeners registered under the same name with
 * another argument count are therefore skipped, not called with the wrong arguments. Since the
 * arguments go by ref, each listener sees what the earlier ones wrote, in registration order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(ref T arg1);
public delegate void Callback<T, U>(ref T arg1, ref U arg2);
public delegate void Callback<T, U, V>(ref T arg1, ref U arg2, ref V arg3);

/// <summary>
/// Events by name: listeners are registered per GameObject; Broadcast reaches the listeners of one
/// GameObject, BroadcastToAllListeners every listener of the event. Arguments are passed by ref so
/// that a listener can answer through them.
/// </summary>
public static class Messenger
{
    /// <summary>
    /// Each event name maps to its listeners in the order they were added; the same pair added
    /// twice is kept twice and called twice.
    /// </summary>
    public static Dictionary<string, List<KeyValuePair<GameObject, Delegate>>> s_EventTable = new Dictionary<string, List<KeyValuePair<GameObject, Delegate>>>();

    public static void Add(GameObject listener, string eventType, Delegate handler)
    {
        if (!s_EventTable.ContainsKey(eventType)) { s_EventTable.Add(eventType, new List<KeyValuePair<GameObject, Delegate>>()); }
        s_EventTable[eventType].Add(new KeyValuePair<GameObject, Delegate>(listener, handler));
    }

    public static void Remove(GameObject listener, string eventType, Delegate handler)
    {
        if (s_EventTable.ContainsKey(eventType)) {
            // Removes every matching pair, duplicates included; delegate Equals compares target
            // and method, so an equal handler created anew also matches. The event's list stays in
            // the table even when it is empty.
            s_EventTable[eventType].RemoveAll(entry => entry.Key == listener && entry.Value.Equals(handler));
        }
    }

    // the handlers of an event (of one GameObject, or of all when target is null) whose GameObject still stands
    public static List<T> Handlers<T>(GameObject target, string eventType) where T : class
    {
        List<T> handlers = new List<T>();
        if (!s_EventTable.ContainsKey(eventType)) { return handlers; }
        foreach (KeyValuePair<GameObject, Delegate> entry in s_EventTable[eventType].ToArray()) {
            // In Unity a destroyed GameObject compares equal to null, so listeners whose object is
            // gone are skipped, though their entries stay in the table; a null target accepts
            // every owner.
            if (entry.Key == null || (target != null && entry.Key != target)) { continue; }
            // The as cast drops delegates of another signature, for example a Callback<int>
            // listener when a plain Callback is broadcast.
            T handler = entry.Value as T;
            if (handler != null) { handlers.Add(handler); }
        }
        return handlers;
    }

    public static void AddListener(GameObject listener, string eventType, Callback handler) { Add(listener, eventType, handler); }
    public static void RemoveListener(GameObject listener, string eventType, Callback handler) { Remove(listener, eventType, handler); }

    public static void Broadcast(GameObject target, string eventType)
    {
        // All handlers are gathered before any is called, so listeners that a handler adds or
        // removes count only from the next broadcast, and a removed one is still called this time.
        foreach (Callback handler in Handlers<Callback>(target, eventType)) { handler(); }
    }

    public static void BroadcastToAllListeners(string eventType)
    {
        Broadcast(null, eventType);
    }
}

public static class Messenger<T>
{
    public static void AddListener(GameObject listener, string eventType, Callback<T> handler) { Messenger.Add(listener, eventType, handler); }
    public static void RemoveListener(GameObject listener, string eventType, Callback<T> handler) { Messenger.Remove(listener, eventType, handler); }

    public static void Broadcast(GameObject target, string eventType, ref T arg1)
    {
        // arg1 is passed by ref to each handler in turn, so the caller reads back the last value
        // written.
        foreach (Callback<T> handler in Messenger.Handlers<Callback<T>>(target, eventType)) { handler(ref arg1); }
    }

    public static void BroadcastToAllListeners(string eventType, ref T arg1)
    {
        Broadcast(null, eventType, ref arg1);
    }
}

public static class Messenger<T, U>
{
    public static void AddListener(GameObject listener, string eventType, Callback<T, U> handler) { Messenger.Add(listener, eventType, handler); }
    public static void RemoveListener(GameObject listener, string eventType, Callback<T, U> handler) { Messenger.Remove(listener, eventType, handler); }

    public static void Broadcast(GameObject target, string eventType, ref T arg1, ref U arg2)
    {
        foreach (Callback<T, U> handler in Messenger.Handlers<Callback<T, U>>(target, eventType)) { handler(ref arg1, ref arg2); }
    }

    public static void BroadcastToAllListeners(string eventType, ref T arg1, ref U arg2)
    {
        Broadcast(null, eventType, ref arg1, ref arg2);
    }
}

public static class Messenger<T, U, V>
{
    public static void AddListener(GameObject listener, string eventType, Callback<T, U, V> handler) { Messenger.Add(listener, eventType, handler); }
    public static void RemoveListener(GameObject listener, string eventType, Callback<T, U, V> handler) { Messenger.Remove(listener, eventType, handler); }

    public static void Broadcast(GameObject target, string eventType, ref T arg1, ref U arg2, ref V arg3)
    {
        foreach (Callback<T, U, V> handler in Messenger.Handlers<Callback<T, U, V>>(target, eventType)) { handler(ref arg1, ref arg2, ref arg3); }
    }

    public static void BroadcastToAllListeners(string eventType, ref T arg1, ref U arg2, ref V arg3)
    {
        Broadcast(null, eventType, ref arg1, ref arg2, ref arg3);
    }
}
