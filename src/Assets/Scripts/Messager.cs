/*
 * Works as a static event bus. AddListener appends each handler to the multicast CallBack kept per
 * GameEvent, and a missing key starts from null. RemoveListener detaches a handler, and Broadcast
 * invokes the whole chain with no arguments. A handler added twice runs twice. Removing the last
 * handler leaves a null entry, which Broadcast skips.
 */
using System.Collections.Generic;

public static class Messager
{
    private static Dictionary<GameEvent, CallBack> events = new Dictionary<GameEvent, CallBack>();

    public static void AddListener(GameEvent eventType, CallBack handler)
    {
        CallBack old;
        events.TryGetValue(eventType, out old);
        events[eventType] = old + handler;
    }

    public static void RemoveListener(GameEvent eventType, CallBack handler)
    {
        CallBack old;
        if (events.TryGetValue(eventType, out old))
        {
            events[eventType] = old - handler;
        }
    }

    public static void Broadcast(GameEvent eventType)
    {
        CallBack callBack;
        if (events.TryGetValue(eventType, out callBack) && callBack != null)
        {
            callBack();
        }
    }
}
