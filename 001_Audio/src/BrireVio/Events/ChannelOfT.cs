using System;

namespace BrireVio.Events
{
    /// <summary>
    /// A channel whose raise hands a value to each listener.
    /// </summary>
    public class Channel<T>
    {
        private Action<T> listeners;

        public void Subscribe(Action<T> listener)
        {
            listeners += listener;
        }

        public void Unsubscribe(Action<T> listener)
        {
            listeners -= listener;
        }

        public void Raise(T value)
        {
            listeners?.Invoke(value);
        }
    }
}
