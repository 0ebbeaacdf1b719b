/*
 * At startup, with network access, it waits for Firebase's dependency check, creates the default
 * app, starts the remote config fetch and raises FireBaseReady. Without network access it loads
 * scene 1. Disabling the component cancels all FileDownloader downloads.
 */
using Firebase;
using Firebase.Crashlytics;
using Firebase.RemoteConfig;
using System.Threading.Tasks;
using UnityEngine;
public partial class CrashlyticsInit : MonoBehaviour
{
    public bool DebugModeOn;
	public static bool IsRemoteConfigReady;
    public static System.Action FireBaseReady;

    static FirebaseApp app;

    void Start()
    {
        Init(Application.internetReachability != NetworkReachability.NotReachable);
    }
    private void OnDisable()
    {
		FileDownloader.CancelAllDownloads();
	}
    void Init(bool connected = false)
    {
        if (connected)
        {
            // .Result blocks the calling thread until the dependency check finishes.
            DependencyStatus dependencyStatus = Firebase.FirebaseApp.CheckAndFixDependenciesAsync().Result;

            FirebaseApp.CreateDefaultAsync();
            InitializeRemoteConfig();
            FireBaseReady?.Invoke();
        }
        else
            UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
    void InitializeRemoteConfig()
    {
        FetchDataAsync();
        UnityThread.executeInUpdate(() => { FetchCallback(Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.FetchAsync()); });
    }

    /// <summary>
    /// Stores the default app when dependencies are available; otherwise it still raises
    /// FireBaseReady.
    /// </summary>
    void OnDependencyChecked(Task<DependencyStatus> task)
    {
        if (task.Result == DependencyStatus.Available)
            app = FirebaseApp.DefaultInstance;
        else
            FireBaseReady?.Invoke();
    }
}
