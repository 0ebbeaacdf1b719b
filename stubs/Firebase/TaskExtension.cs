// Stand-in for Firebase.Extensions (ContinueWithOnMainThread): the continuation runs on the main
// thread, in a frame's Update after the task has finished.
using System;
using System.Threading.Tasks;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        public static void ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            UnityEngine.MainThread.Post(() => task.IsCompleted, () => continuation(task));
        }

        public static void ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            UnityEngine.MainThread.Post(() => task.IsCompleted, () => continuation(task));
        }
    }
}
