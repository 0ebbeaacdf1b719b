using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class InternetTimeUtility : MonoBehaviour
{
	private const string INTERNET_REQUEST_SERVER = "https://www.google.com";

	private const float TIME_FOR_TRY_AGAIN = 3f;

	private const float TIME_BETWEEN_SERVER = 0.5f;

	private float timeWhenTimeUpdated;

	/// <summary>
	/// Null means no network time has been received yet; read it through HasTimeFromInternet before
	/// GetTimeFromInternet.
	/// </summary>
	private DateTime? timeFromInternet;

	private const float CHECK_INTERNET_TIME = 10f;

	private float timeToCheckInternet;

	public bool currentInternetState;

	private UnityWebRequest webRequest;

	private UnityWebRequestAsyncOperation webRequestAsync;

	/// <summary>
	/// Static delegates are null until something subscribes, so invoking them needs a null check,
	/// and subscribers must unsubscribe or they stay referenced.
	/// </summary>
	public static Action<bool> InternetAvailable;

	public static Action InternetTimeIsReady;

	private int currentServerIndex;

	[HideInInspector]
	public string[] serverList { get; private set; }

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void Awake()
	{
	}

	public void TryUpdateNetTime()
	{
	}

	public IEnumerator TryUpdateNetTimeCoroutine()
	{
		return null;
	}

	public void SetTimeServers(string[] timeServers)
	{
	}

	public bool HasTimeFromInternet()
	{
		return default(bool);
	}

	public DateTime GetTimeFromInternet()
	{
		return default(DateTime);
	}

	public DateTime GetTimeFromInternetPlusLocalTimenZone()
	{
		return default(DateTime);
	}

	private void Update()
	{
	}

	private void OnWebRequestCompleted(AsyncOperation asyncOperation)
	{
	}
}

public abstract class TimeManager : Singleton<TimeManager>
{
	public static Action OnNewDay;

	public static Action<float> OnElapsedTime;

	public static Action<bool> OnInternetStateChanged;

	public static Action<float> OnTimeScaleChanged;

	public InternetTimeUtility internetTimeUtiliy;

	private double elapsedTime;

	private const float UPDATE_TIME_FREQ = 1f;

	private float timeToDoNextUpdate;

	public bool debugNewDay;

	public DateTime currentDateTime { get; protected set; }

	public DateTime lastDateTime { get; protected set; }

	public bool isInternetAvailable
	{
		get
		{
			return default(bool);
		}
	}

	public void LaunchNewDay()
	{
	}

	/// <summary>
	/// Unity calls Reset only in the editor, when the component is first added or reset from the
	/// Inspector; it never runs in a player build.
	/// </summary>
	private void Reset()
	{
	}

	private void Awake()
	{
	}

	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	private void InternetStateChanged(bool internetAvailable)
	{
	}

	/// <summary>
	/// Unity calls this by name with true when the app goes to the background and false when it
	/// returns, so it must keep this exact signature.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
	}

	private void CheckDateToday(DateTime dateTime)
	{
	}

	private void OnInternetUtilityReady()
	{
	}

	private void Init()
	{
	}

	private void ApplyElapsedTime()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Storage is left to subclasses; every concrete TimeManager must supply Save, Load and
	/// GetData.
	/// </summary>
	public abstract void Save();

	public abstract void Load();

	public abstract object GetData();

	public void SetTimeScale(float newTimeScale)
	{
	}

	public float GetTimeScale()
	{
		return default(float);
	}
}

public class Chronometer
{
	public float elapsedTime;

	private float lastTime;

	private bool running;

	public bool unscaledTime;

	public virtual void Start()
	{
	}

	public void Stop()
	{
	}

	private void UpdateElapsed()
	{
	}

	public float GetElapsedTime()
	{
		return default(float);
	}
}

public class Countdown
{
	protected Action action;

	protected float time;

	protected float timeToAction;

	protected float pausedTime;

	protected bool paused;

	public bool over;

	public virtual void CheckTime()
	{
	}

	public void Pause()
	{
	}

	public void Resume()
	{
	}

	public virtual void Restart()
	{
	}

	public string GetDebugTimer()
	{
		return null;
	}
}
