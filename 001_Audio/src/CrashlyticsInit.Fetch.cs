/*
 * Fetches remote config and, once a fetch succeeds, activates it on the main thread and marks it
 * ready; a failed or cancelled fetch leaves the defaults in place.
 */
using System.Threading.Tasks;
using Firebase.Extensions;
using UnityEngine;

/// <summary>
/// The remote-config half of CrashlyticsInit: the fetch, and its activation once it succeeds.
/// </summary>
public partial class CrashlyticsInit
{
    Task FetchDataAsync()
    {
        return Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.FetchAsync();
    }

    void FetchCallback(Task fetchTask)
    {
        fetchTask.ContinueWithOnMainThread(task =>
        {
            if (task.IsFaulted || task.IsCanceled)
            {
                Debug.Log("CrashlyticsInit: remote config fetch failed, the defaults stay.");
                return;
            }
            // IsRemoteConfigReady is set when activation finishes, whatever its outcome, so
            // readers may still see defaults.
            Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.ActivateAsync().ContinueWithOnMainThread(activated => IsRemoteConfigReady = true);
        });
    }
}
