// The engine's main-thread queue, for the SDK stand-ins that hand work back to the game: an action
// runs in a frame's Update phase once its condition holds (a finished task), never during the call
// that posted it. An exception it throws is logged and the frame goes on, as in Unity.
using System;

namespace UnityEngine
{
    internal static class MainThread
    {
        internal static void Post(Func<bool> ready, Action run)
        {
            var poll = new Coroutine { phase = Coroutine.Phase.Update };
            int frame = Time.frameCount;
            poll.ready = () =>
            {
                if (Time.frameCount == frame || !ready()) return false;
                poll.done = true;
                Engine.coroutines.Remove(poll);
                try
                {
                    run();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                return false;
            };
            Engine.coroutines.Add(poll);
        }
    }
}
