// Stand-in for UnityEngine.Events: UnityEvent keeps its runtime listeners and calls them in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        /// <summary>
        /// Unity's UnityEvent also calls listeners saved in the inspector; this stub keeps none.
        /// </summary>
        private readonly List<Delegate> calls = new List<Delegate>();

        protected void Add(Delegate call)
        {
            if (call != null) calls.Add(call);
        }

        protected void Remove(Delegate call) => calls.RemoveAll(c => c.Equals(call));
        protected Delegate[] Calls() => calls.ToArray();
        public void RemoveAllListeners() => calls.Clear();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);

        public void Invoke()
        {
            foreach (UnityAction call in Calls()) call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Calls()) call(arg0);
        }
    }
}
