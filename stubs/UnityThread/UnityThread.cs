// Stand-in for the UnityThread helper script (a main-thread dispatcher): an action queued with
// executeInUpdate runs in the next frame's Update.
using System;

public class UnityThread
{
    public static void executeInUpdate(Action action)
    {
        UnityEngine.MainThread.Post(() => true, action);
    }
}
