using System;
using System.Collections;
using System.Globalization;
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

	/// <summary>
	/// Checks at once when enabled.
	/// </summary>
	private void OnEnable()
	{
		timeToCheckInternet = Time.unscaledTime;
	}

	/// <summary>
	/// Drops the request in progress; its answer is ignored.
	/// </summary>
	private void OnDisable()
	{
		if (webRequest != null)
		{
			webRequest.Dispose();
			webRequest = null;
			webRequestAsync = null;
		}
	}

	private void Awake()
	{
		SetTimeServers(null);
	}

	/// <summary>
	/// Asks the current server for its time, unless a request is already out.
	/// </summary>
	public void TryUpdateNetTime()
	{
		if (webRequest != null)
		{
			return;
		}
		webRequest = UnityWebRequest.Get(serverList[currentServerIndex]);
		webRequestAsync = webRequest.SendWebRequest();
		webRequestAsync.completed += OnWebRequestCompleted;
	}

	/// <summary>
	/// Asks for the time and waits for the answer.
	/// </summary>
	public IEnumerator TryUpdateNetTimeCoroutine()
	{
		TryUpdateNetTime();
		while (webRequest != null)
		{
			yield return null;
		}
	}

	/// <summary>
	/// The servers to take the time from, in order; none means INTERNET_REQUEST_SERVER.
	/// </summary>
	public void SetTimeServers(string[] timeServers)
	{
		serverList = timeServers != null && timeServers.Length > 0 ? timeServers : new string[] { INTERNET_REQUEST_SERVER };
		currentServerIndex = 0;
	}

	public bool HasTimeFromInternet()
	{
		return timeFromInternet.HasValue;
	}

	/// <summary>
	/// The network time (UTC) now: the time received plus what has passed since.
	/// </summary>
	public DateTime GetTimeFromInternet()
	{
		return timeFromInternet.Value.AddSeconds(Time.realtimeSinceStartup - timeWhenTimeUpdated);
	}

	public DateTime GetTimeFromInternetPlusLocalTimeZone()
	{
		return TimeZoneInfo.ConvertTimeFromUtc(GetTimeFromInternet(), TimeZoneInfo.Local);
	}

	private void Update()
	{
		if (webRequest == null && Time.unscaledTime >= timeToCheckInternet)
		{
			TryUpdateNetTime();
		}
	}

	/// <summary>
	/// Takes the time from the answer's Date header. A failed server passes on to the next one;
	/// when all have failed there is no internet, and the round is tried again after a while.
	/// </summary>
	private void OnWebRequestCompleted(AsyncOperation asyncOperation)
	{
		UnityWebRequest request = ((UnityWebRequestAsyncOperation)asyncOperation).webRequest;
		if (request != webRequest)
		{
			return;
		}
		webRequest = null;
		webRequestAsync = null;
		string date = request.result == UnityWebRequest.Result.Success ? request.GetResponseHeader("Date") : null;
		request.Dispose();
		if (date != null && DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime time))
		{
			timeFromInternet = DateTime.SpecifyKind(time, DateTimeKind.Utc);
			timeWhenTimeUpdated = Time.realtimeSinceStartup;
			currentServerIndex = 0;
			timeToCheckInternet = Time.unscaledTime + CHECK_INTERNET_TIME;
			currentInternetState = true;
			InternetAvailable?.Invoke(true);
			InternetTimeIsReady?.Invoke();
			return;
		}
		currentServerIndex++;
		if (currentServerIndex < serverList.Length)
		{
			timeToCheckInternet = Time.unscaledTime + TIME_BETWEEN_SERVER;
			return;
		}
		currentServerIndex = 0;
		timeToCheckInternet = Time.unscaledTime + TIME_FOR_TRY_AGAIN;
		currentInternetState = false;
		InternetAvailable?.Invoke(false);
	}
}

public abstract class TimeManager : Singleton<TimeManager>
{
	public static Action OnNewDay;

	public static Action<float> OnElapsedTime;

	public static Action<bool> OnInternetStateChanged;

	public static Action<float> OnTimeScaleChanged;

	public InternetTimeUtility internetTimeUtiliy;

	/// <summary>
	/// Asks the player to confirm when the cloud cannot be reached; its parent is what is shown.
	/// </summary>
	public GameObject confirmationPanel;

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
			return internetTimeUtiliy != null && internetTimeUtiliy.currentInternetState;
		}
	}

	/// <summary>
	/// The elapsed time starts again from nothing, as for a new game.
	/// </summary>
	public void RestartTime()
	{
		elapsedTime = 0;
	}

	/// <summary>
	/// Today becomes the last day seen, is saved, and OnNewDay is raised.
	/// </summary>
	public void LaunchNewDay()
	{
		lastDateTime = currentDateTime;
		Save();
		OnNewDay?.Invoke();
	}

	/// <summary>
	/// Unity calls Reset only in the editor, when the component is first added or reset from the
	/// Inspector; it never runs in a player build.
	/// </summary>
	private void Reset()
	{
		internetTimeUtiliy = GetComponent<InternetTimeUtility>();
	}

	private void Awake()
	{
		base.Awake();
		if (instance == this)
		{
			Init();
		}
	}

	protected virtual void OnEnable()
	{
		InternetTimeUtility.InternetAvailable += InternetStateChanged;
		InternetTimeUtility.InternetTimeIsReady += OnInternetUtilityReady;
	}

	protected virtual void OnDisable()
	{
		InternetTimeUtility.InternetAvailable -= InternetStateChanged;
		InternetTimeUtility.InternetTimeIsReady -= OnInternetUtilityReady;
	}

	private void InternetStateChanged(bool internetAvailable)
	{
		OnInternetStateChanged?.Invoke(internetAvailable);
	}

	/// <summary>
	/// Unity calls this by name with true when the app goes to the background and false when it
	/// returns, so it must keep this exact signature.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			Save();
			return;
		}
		ApplyElapsedTime();
	}

	/// <summary>
	/// A date after the last day seen launches a new day.
	/// </summary>
	private void CheckDateToday(DateTime dateTime)
	{
		currentDateTime = dateTime;
		if (dateTime.Date > lastDateTime.Date)
		{
			LaunchNewDay();
		}
	}

	private void OnInternetUtilityReady()
	{
		CheckDateToday(internetTimeUtiliy.GetTimeFromInternetPlusLocalTimeZone());
	}

	private void Init()
	{
		Load();
		timeToDoNextUpdate = UPDATE_TIME_FREQ;
		CheckDateToday(Now());
	}

	/// <summary>
	/// The time that passed while the app was away is handed on at once.
	/// </summary>
	private void ApplyElapsedTime()
	{
		DateTime now = Now();
		elapsedTime = Math.Max(0.0, (now - currentDateTime).TotalSeconds);
		OnElapsedTime?.Invoke((float)elapsedTime);
		CheckDateToday(now);
	}

	/// <summary>
	/// The network time when there is one, else the device's clock.
	/// </summary>
	private DateTime Now()
	{
		return internetTimeUtiliy != null && internetTimeUtiliy.HasTimeFromInternet() ? internetTimeUtiliy.GetTimeFromInternetPlusLocalTimeZone() : DateTime.Now;
	}

	private void Update()
	{
		if (debugNewDay)
		{
			debugNewDay = false;
			LaunchNewDay();
		}
		timeToDoNextUpdate -= Time.unscaledDeltaTime;
		if (timeToDoNextUpdate <= 0f)
		{
			timeToDoNextUpdate += UPDATE_TIME_FREQ;
			OnElapsedTime?.Invoke(UPDATE_TIME_FREQ);
			CheckDateToday(Now());
		}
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
		Time.timeScale = newTimeScale;
		OnTimeScaleChanged?.Invoke(newTimeScale);
	}

	public float GetTimeScale()
	{
		return Time.timeScale;
	}
}

public class Chronometer
{
	public float elapsedTime;

	private float lastTime;

	private bool running;

	public bool unscaledTime;

	/// <summary>
	/// Starts measuring from zero.
	/// </summary>
	public virtual void Start()
	{
		elapsedTime = 0f;
		lastTime = Now();
		running = true;
	}

	public void Stop()
	{
		UpdateElapsed();
		running = false;
	}

	private void UpdateElapsed()
	{
		if (running)
		{
			float now = Now();
			elapsedTime += now - lastTime;
			lastTime = now;
		}
	}

	public float GetElapsedTime()
	{
		UpdateElapsed();
		return elapsedTime;
	}

	private float Now()
	{
		return unscaledTime ? Time.unscaledTime : Time.time;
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

	/// <summary>
	/// Seconds left, as of the last check.
	/// </summary>
	protected float timeLeft;

	/// <summary>
	/// Starts counting down time seconds; action runs once when they are up.
	/// </summary>
	public Countdown(float time, Action action)
	{
		this.time = time;
		this.action = action;
		Restart();
	}

	/// <summary>
	/// Called every frame by its owner.
	/// </summary>
	public virtual void CheckTime()
	{
		if (over || paused)
		{
			return;
		}
		timeLeft = Mathf.Max(0f, timeToAction - Time.time);
		if (timeLeft <= 0f)
		{
			over = true;
			action?.Invoke();
		}
	}

	public void Pause()
	{
		if (!paused)
		{
			paused = true;
			pausedTime = Time.time;
		}
	}

	public void Resume()
	{
		if (paused)
		{
			paused = false;
			timeToAction += Time.time - pausedTime;
		}
	}

	public virtual void Restart()
	{
		over = false;
		paused = false;
		timeLeft = time;
		UpdateTime();
	}

	/// <summary>
	/// Sets the moment of the action from timeLeft.
	/// </summary>
	protected void UpdateTime()
	{
		timeToAction = Time.time + timeLeft;
	}

	public string GetDebugTimer()
	{
		return timeLeft.ToString("0.0");
	}
}
