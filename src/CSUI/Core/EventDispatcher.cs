using System;
using System.Collections.Generic;

namespace CSUI.Core
{
    /// <summary>
    /// Event bus of the UI framework. UIManager raises "event_open_HudType" after it shows a window that was not shown
    /// and "event_closen_HudType" after it hides one, each with the window's HudType.
    /// </summary>
    public class EventDispatcher
    {
        private static EventDispatcher instance;
        private EventController mainEventManager = new EventController();

        public static EventDispatcher GetInstance()
        {
            if (instance == null)
            {
                instance = new EventDispatcher();
            }
            return instance;
        }

        public EventController MainEventManager
        {
            get { return mainEventManager; }
        }
    }

    /// <summary>
    /// Listeners by event name; a listener is called with the value the event is triggered with.
    /// </summary>
    public class EventController
    {
        private Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();

        public void AddEventListener<T>(string eventType, Callback<T> handler)
        {
            Delegate d;
            listeners.TryGetValue(eventType, out d);
            listeners[eventType] = Delegate.Combine(d, handler);
        }

        public void RemoveEventListener<T>(string eventType, Callback<T> handler)
        {
            Delegate d;
            if (listeners.TryGetValue(eventType, out d))
            {
                d = Delegate.Remove(d, handler);
                if (d == null)
                {
                    listeners.Remove(eventType);
                }
                else
                {
                    listeners[eventType] = d;
                }
            }
        }

        public void TriggerEvent<T>(string eventType, T arg)
        {
            Delegate d;
            if (listeners.TryGetValue(eventType, out d))
            {
                Callback<T> callback = d as Callback<T>;
                if (callback != null)
                {
                    callback(arg);
                }
            }
        }
    }
}
