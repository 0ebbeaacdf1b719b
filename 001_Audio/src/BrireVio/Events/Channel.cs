using System;

namespace BrireVio.Events
{
    /// <summary>
    /// An event that listeners subscribe to and unsubscribe from; raising it calls each of them.
    /// </summary>
    public class Channel
    {
        private Action listeners;

        public void Subscribe(Action listener)
        {
            listeners += listener;
        }

        public void Unsubscribe(Action listener)
        {
            listeners -= listener;
        }

        public void Raise()
        {
            listeners?.Invoke();
        }
    }
}
