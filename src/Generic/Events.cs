/*
 * Provides string-keyed events with a shared ListenerTable. The table keeps a list of listeners
 * for each event type and calls them in the order they were added. EventDispatcher is a plain
 * class built on it, and MonoBehaviourEventDispatcher gives a component the same behaviour.
 * Dispatch looks up the list by e.Type, so only listeners added under exactly that type string
 * receive the event.
 */
using System.Collections.Generic;

namespace Generic.Events
{
    /// <summary>
    /// イベント
    /// </summary>
    public interface IEvent
    {
        string Type { get; }
    }

    public class Event : IEvent
    {
        string type;

        public Event(string type)
        {
            this.type = type;
        }

        public string Type
        {
            get { return type; }
        }
    }

    /// <summary>
    /// エラーイベント
    /// </summary>
    public class ErrorEvent : Event
    {
        public ErrorEvent(string type) : base(type)
        {
        }
    }

    public delegate void EventListener(IEvent e);

    /// <summary>
    /// 初期化処理を持ち、完了を"complete"イベントで知らせるもの
    /// </summary>
    public interface IInitialize
    {
        void Initialize();
        void AddListener(string type, EventListener listener);
        void RemoveListener(string type, EventListener listener);
    }

    /// <summary>
    /// 種類ごとのリスナー一覧。EventDispatcherとMonoBehaviourEventDispatcherが共に使う
    /// </summary>
    class ListenerTable
    {
        /// <summary>
        /// A list is created the first time a type is added and is never removed, even after it
        /// becomes empty.
        /// </summary>
        Dictionary<string, List<EventListener>> listeners = new Dictionary<string, List<EventListener>>();

        public void Add(string type, EventListener listener)
        {
            List<EventListener> list;
            if (!listeners.TryGetValue(type, out list))
            {
                list = new List<EventListener>();
                listeners[type] = list;
            }
            // The same listener can be added more than once, and it is then called once for each
            // time it was added.
            list.Add(listener);
        }

        public void Remove(string type, EventListener listener)
        {
            List<EventListener> list;
            if (listeners.TryGetValue(type, out list))
            {
                // List.Remove removes only the first matching entry, so a listener that was added
                // twice needs two removes.
                list.Remove(listener);
            }
        }

        public void Clear()
        {
            listeners.Clear();
        }

        public void Dispatch(IEvent e)
        {
            List<EventListener> list;
            // A type with no listeners is simply ignored.
            if (!listeners.TryGetValue(e.Type, out list))
            {
                return;
            }
            // リスナー内で追加・削除されても良いようにコピーを回す
            foreach (EventListener listener in list.ToArray())
            {
                listener(e);
            }
        }
    }

    /// <summary>
    /// イベント発行クラス
    /// </summary>
    public class EventDispatcher
    {
        ListenerTable listeners = new ListenerTable();

        public void AddListener(string type, EventListener listener)
        {
            listeners.Add(type, listener);
        }

        public void RemoveListener(string type, EventListener listener)
        {
            listeners.Remove(type, listener);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void DispatchEvent(IEvent e)
        {
            listeners.Dispatch(e);
        }
    }

    /// <summary>
    /// イベント発行できるMonoBehaviour
    /// </summary>
    public class MonoBehaviourEventDispatcher : BaseMonoBehaviour
    {
        ListenerTable listeners = new ListenerTable();

        public void AddListener(string type, EventListener listener)
        {
            listeners.Add(type, listener);
        }

        public void RemoveListener(string type, EventListener listener)
        {
            listeners.Remove(type, listener);
        }

        public void DispatchEvent(IEvent e)
        {
            listeners.Dispatch(e);
        }
    }
}
