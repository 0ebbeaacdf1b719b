/*
 * Drives scene changes. It uses one main scene plus additive map scenes, gated by a level counter,
 * currentLoadedScenes, that is compared with each scene's GetBaseScene value. LoadMultipleScenes
 * runs LoadingProcess, which drops scenes already loaded, loads the main scene if needed and
 * queues async additive loads; each completion removes its entry from loadingScenes, and the last
 * one starts the clock or challenge popup and MainTitleFlow. Unloading a sector queues async
 * unloads in unLoadingScenes, and when the last one ends, the sector's scenes can load again over
 * MATH_STATIC. Static Action fields tell other code about main and additive scene changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class ManagerScenes : Singleton<ManagerScenes>
{
	/// <summary>
	/// Hooks the menu-scene check and adds a handler that calls Init on the first AMSyncScene it
	/// finds each time an additive sync scene is announced.
	/// </summary>
	public override void Awake()
	{
		this.spawnPoint = new CarSpawnPoint();
		SceneManager.sceneLoaded += this.OnMenuSceneLoaded;
		ManagerScenes.AdditiveSyncSceneLoaded += delegate(Scenes m)
		{
			AMSyncScene amsyncScene = UnityEngine.Object.FindObjectOfType<AMSyncScene>();
			if (amsyncScene != null)
			{
				amsyncScene.Init();
			}
		};
	}

	private void OnDestroy()
	{
		// Only the sceneLoaded hook is removed here.
		SceneManager.sceneLoaded -= this.OnMenuSceneLoaded;
	}

	/// <summary>
	/// The menu scenes' loads are raised on their channels.
	/// </summary>
	private void OnMenuSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		// Names are compared with enum member names, so each scene asset must be named exactly
		// after its Scenes member.
		if (scene.name == Scenes.LV_01Main.ToString())
		{
			BrireVio.Events.Subscriptions.MainMenusSceneLoadFinished.Raise(Scenes.LV_01Main);
		}
		else if (scene.name == Scenes.LA_01_GarageMenu_01.ToString())
		{
			BrireVio.Events.Subscriptions.GarageSceneLoadFinished.Raise(Scenes.LA_01_GarageMenu_01);
		}
	}

	public void LoadActionPhase()
	{
		// The map is the main scene, and the mode's extra scene loads first among the additives,
		// because LoadingProcess raises the level in list order.
		this.LoadMultipleScenes(this.currentGameMode.map, new Scenes[]
		{
			this.currentGameMode.addictionalScene,
			Scenes.ARROW_POINT,
			Scenes.MEASUREMENT_FIRST_PERSON
		});
	}

	public void LoadActionPhase(params Scenes[] otherScenes)
	{
		List<Scenes> list = new List<Scenes>();
		// The caller's scenes come first and the two fixed overlays last.
		list.AddRange(otherScenes);
		list.AddRange(new Scenes[]
		{
			Scenes.ARROW_POINT,
			Scenes.MEASUREMENT_FIRST_PERSON
		});
		this.LoadMultipleScenes(this.currentGameMode.map, list.ToArray());
	}

	public void LoadSingleScene(Scenes scene)
	{
		// Subscribers hear of the new main scene before it loads.
		ManagerScenes.MainSceneLoaded?.Invoke(scene);
		// sectorZone is set before the load, because a Single load replaces all scenes and later
		// unloads read sectorZone to pick their path.
		this.CheckMapZone(scene);
		this._currentScene = scene;
		// Single mode unloads every open scene, additive ones included.
		SceneManager.LoadScene(scene.ToString(), LoadSceneMode.Single);
	}

	public Scenes GetCurrentScene()
	{
		return this._currentScene;
	}

	public bool SceneIsLoaded(Scenes scene)
	{
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			Scene sceneAt = SceneManager.GetSceneAt(i);
			// Each open scene is logged while searching.
			Debug.Log(sceneAt.name + "\nName\t\t" + i.ToString());
			if (sceneAt.name == scene.ToString())
			{
				return true;
			}
		}
		return false;
	}

	public bool SceneIsLoaded(string sceneName)
	{
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			Scene sceneAt = SceneManager.GetSceneAt(i);
			Debug.Log(sceneAt.name + "\nName\t\t" + i.ToString());
			if (sceneAt.name == sceneName)
			{
				return true;
			}
		}
		return false;
	}

	public bool SceneIsLoaded(Scene mScene)
	{
		// The Scene is looked up again by name, so this reports whether a scene with that name is
		// open and loaded now.
		return SceneManager.GetSceneByName(mScene.name).isLoaded;
	}

	public void LoadAdditiveScene(Scenes scene)
	{
		// Scenes already loaded are skipped. LoadScene finishes the load in a later frame, not
		// within this call.
		if (!SceneManager.GetSceneByName(scene.ToString()).isLoaded)
		{
			SceneManager.LoadScene(scene.ToString(), LoadSceneMode.Additive);
			// Only scenes with base 2 announce AdditiveSyncSceneLoaded.
			if (scene.GetBaseScene() == 2)
			{
				base.StartCoroutine(this.NotifyAdditiveSyncSceneLoaded(scene));
			}
		}
	}

	private IEnumerator NotifyAdditiveSyncSceneLoaded(Scenes scene)
	{
		// Waiting two frames lets the additive load finish before listeners search for objects in
		// it.
		yield return null;
		yield return null;
		// Awake always adds a handler, so the event is non-null once Awake has run.
		ManagerScenes.AdditiveSyncSceneLoaded(scene);
		yield break;
	}

	public void UnLoadAdditiveScene(Scenes scene)
	{
		if (SceneManager.GetSceneByName(scene.ToString()).isLoaded)
		{
			SceneManager.UnloadSceneAsync(scene.ToString());
			// The unloaded event fires at once, before the async unload is done.
			ManagerScenes.AdditiveSyncSceneUnloaded?.Invoke(scene);
		}
	}

	public void LoadAdditiveSceneAsync(Scenes scene)
	{
		base.StartCoroutine(this.AsyncLoad(scene));
	}

	private void OnLoadAdditiveSceneAsyncCompleted(AsyncOperation asyncOperation)
	{
		// The list is searched from the end and only the first matching entry is removed.
		int count = this.loadingScenes.Count;
		for (int i = 0; i < count; i++)
		{
			ManagerScenes.AsyncSceneOperation asyncSceneOperation = this.loadingScenes[count - 1 - i];
			if (asyncSceneOperation.asyncOperation == asyncOperation)
			{
				this.loadingScenes.RemoveAt(count - 1 - i);
				break;
			}
		}
		// An operation that reports less than full progress has the handler attached again and is
		// checked on its next completion.
		if (asyncOperation.progress >= 1f)
		{
			if (this.loadingScenes.Count <= 0)
			{
				// When the last load ends, any pending cross-scene redirect continues before the
				// title flow starts.
				if (!string.IsNullOrEmpty(CrossSceneRedirectHelper.NewSceneFullPath))
				{
					CrossSceneRedirectHelper.LoadNewSceneAndContinue();
				}
				MainTitleFlow.Instance.StartFlow();
				Debug.LogWarning("================================================Ended loading async scenes!=====================================================");
				return;
			}
		}
		else
		{
			asyncOperation.completed += this.OnLoadAdditiveSceneAsyncCompleted;
		}
	}

	public void UnloadAdditiveScenes()
	{
		// With no sector, each recorded additive scene is unloaded on its own. With a sector, a
		// batch unload starts and sectorZone is cleared at once, so its completion does not reload
		// the sector's scenes.
		if (this.sectorZone == null)
		{
			for (int i = 0; i < this._currentAdditiveScenes.Count; i++)
			{
				this.UnLoadAdditiveScene(this._currentAdditiveScenes[i]);
			}
			return;
		}
		this.UnloadSectorScenes();
		this.sectorZone = null;
	}

	public void UnloadSectorScenes()
	{
		// Unlike UnloadAdditiveScenes, this keeps sectorZone, so the batch completion loads the
		// sector's scenes again.
		if (this.sectorZone != null)
		{
			this.UnloadAdditiveScenes(this.sectorZone.mapScenes.ToArray());
		}
	}

	private void UnloadAdditiveScenes(Scenes[] mapScenes)
	{
		// A new batch is ignored while one is still unloading, so two batches never overlap.
		if (mapScenes == null || this.unLoadingScenes.Count > 0)
		{
			return;
		}
		for (int i = 0; i < mapScenes.Length; i++)
		{
			Scenes scenes = mapScenes[i];
			if (this.SceneIsLoaded(scenes))
			{
				ManagerScenes.AsyncSceneOperation item;
				item.asyncOperation = SceneManager.UnloadSceneAsync(scenes.ToString());
				// UnloadSceneAsync returns null for a scene it cannot unload, and such scenes are
				// not tracked.
				if (item.asyncOperation != null)
				{
					item.scene = scenes;
					// Each operation in the batch removes its own entry when it completes.
					item.asyncOperation.completed += this.OnUnloadAdditiveScenesCompleted;
					this.unLoadingScenes.Add(item);
				}
			}
		}
	}

	/// <summary>
	/// Removes each finished entry and lowers the loaded level below each removed non-first scene,
	/// so it can load again. For example, removing scenes with base 1 and 3 sets it to 0.
	/// </summary>
	private void OnUnloadAdditiveScenesCompleted(AsyncOperation asyncOperation)
	{
		int count = this.unLoadingScenes.Count;
		int loadedLevel = this.currentLoadedScenes;
		for (int i = 0; i < count; i++)
		{
			ManagerScenes.AsyncSceneOperation asyncSceneOperation = this.unLoadingScenes[count - 1 - i];
			if (asyncSceneOperation.asyncOperation == asyncOperation)
			{
				MapScenesManager.Instance.UnloadMapScene(asyncSceneOperation.scene);
				this.unLoadingScenes.RemoveAt(count - 1 - i);
				if (!asyncSceneOperation.scene.IsFirstScene())
				{
					loadedLevel = Mathf.Min(loadedLevel, asyncSceneOperation.scene.GetBaseScene() - 1);
				}
			}
		}
		this.currentLoadedScenes = loadedLevel;
		// When the batch is empty and a sector is still set, its sceneToLoad and map scenes are
		// reloaded with MATH_STATIC as the main scene, then AdditiveSyncScenesUnloaded fires.
		if (this.unLoadingScenes.Count <= 0)
		{
			if (this.sectorZone != null)
			{
				List<Scenes> list = new List<Scenes>();
				list.Add(this.sectorZone.sceneToLoad);
				list.AddRange(this.sectorZone.mapScenes);
				Scenes[] additiveScenes = list.ToArray();
				this.LoadMultipleScenes(Scenes.MATH_STATIC, additiveScenes);
			}
			if (ManagerScenes.AdditiveSyncScenesUnloaded != null)
			{
				ManagerScenes.AdditiveSyncScenesUnloaded();
			}
		}
	}

	public void LoadMultipleScenes(Scenes mainScene, params Scenes[] additiveScenes)
	{
		// MATH_STATIC is not announced here. LoadSingleScene still announces it if that scene is
		// not already open.
		if (mainScene != Scenes.MATH_STATIC)
		{
			ManagerScenes.MainSceneLoaded?.Invoke(mainScene);
		}
		base.StartCoroutine(this.LoadingProcess(mainScene, additiveScenes));
	}

	private IEnumerator LoadingProcess(Scenes mainScene, Scenes[] additiveScenes)
	{
		// Walking backwards keeps the indices still to be visited valid after a removal: with
		// [A,B,C] and B loaded, the list becomes [A,C] and the walk goes on at A. Only a one-scene
		// list can empty, and then the title flow starts without loading the main scene.
		for (int i = additiveScenes.Length - 1; i >= 0; i--)
		{
			if (this.SceneIsLoaded(additiveScenes[i]))
			{
				Debug.LogWarning("!=======================================" + additiveScenes[i].ToString() + " already loaded!==========================================");
				Scenes[] remainingScenes = new Scenes[additiveScenes.Length - 1];
				int remainingCount = 0;
				for (int j = 0; j < additiveScenes.Length; j++)
				{
					if (j != i)
					{
						remainingScenes[remainingCount] = additiveScenes[j];
						remainingCount++;
					}
				}
				if (remainingCount == 0)
				{
					Debug.Log(additiveScenes[i].ToString() + " was the last to be loaded!");
					MainTitleFlow.Instance.StartFlow();
					yield break;
				}
				additiveScenes = remainingScenes;
			}
		}
		if (!this.SceneIsLoaded(mainScene))
		{
			this.LoadSingleScene(mainScene);
		}
		else
		{
			// An open main scene is kept and only recorded as current.
			this._currentScene = mainScene;
		}
		// The recorded scenes use a strict < against the level at the start, while the queue loop
		// below uses <= and raises the level. For example, with level 1 and bases [2,2,1], both 2s
		// are recorded and loaded, and the 1 is neither.
		this._currentAdditiveScenes = new List<Scenes>();
		int k = 0;
		while (k < additiveScenes.Length)
		{
			Scenes scenes = additiveScenes[k];
			if (scenes.IsFirstScene() || this.currentLoadedScenes < scenes.GetBaseScene())
			{
				if (scenes.IsFirstScene())
				{
					Debug.Log(scenes.ToString() + "\nWas a first scene!");
				}
				else
				{
					Debug.Log(this.currentLoadedScenes.ToString() + " is < " + scenes.GetBaseScene().ToString());
				}
				this._currentAdditiveScenes.Add(scenes);
			}
			else
			{
				Debug.LogWarning("Scene(" + scenes.ToString() + ") not added to currentAdditiveScenes!");
			}
			k++;
		}
		// The list is replaced on each run, so entries left from an earlier run are dropped.
		this.loadingScenes = new List<ManagerScenes.AsyncSceneOperation>();
		for (k = 0; k < additiveScenes.Length; k++)
		{
			Scenes scenes = additiveScenes[k];
			if (scenes.IsFirstScene() || this.currentLoadedScenes <= scenes.GetBaseScene())
			{
				Debug.Log("Requirements found! Baseline -> (" + scenes.ToString() + ") <- LoadedScenes(" + this.currentLoadedScenes.ToString() + ")");
				ManagerScenes.AsyncSceneOperation item;
				item.asyncOperation = SceneManager.LoadSceneAsync(scenes.ToString(), LoadSceneMode.Additive);
				item.scene = scenes;
				// Each load removes its own entry when it completes, as in unloading.
				item.asyncOperation.completed += this.OnLoadingProcessSceneCompleted;
				this.loadingScenes.Add(item);
				// The level is moved up as each scene is queued, so a later scene with a lower base
				// is skipped, while the scenes of one level (a sector's) all load.
				this.currentLoadedScenes = scenes.GetBaseScene();
			}
			else
			{
				Debug.LogWarning("No requirements! Baseline -> (" + scenes.ToString() + ") >= LoadedScenes(" + this.currentLoadedScenes.ToString() + ")");
			}
		}
		// Called right after queuing, before any of the additive loads have finished.
		SyncSceneController.Instance.ReinitGhostController();
		yield break;
	}

	private void OnLoadingProcessSceneCompleted(AsyncOperation asyncOperation)
	{
		int count = this.loadingScenes.Count;
		for (int i = 0; i < count; i++)
		{
			ManagerScenes.AsyncSceneOperation asyncSceneOperation = this.loadingScenes[count - 1 - i];
			if (asyncSceneOperation.asyncOperation == asyncOperation)
			{
				// Each finished scene is registered with MapScenesManager before its entry is
				// removed.
				MapScenesManager.Instance.AddScene(asyncSceneOperation.scene);
				this.loadingScenes.RemoveAt(count - 1 - i);
				break;
			}
		}
		if (asyncOperation.progress >= 1f)
		{
			if (this.loadingScenes.Count <= 0)
			{
				// In attract mode the clock starts; otherwise the start-challenge popup is set up.
				// Each step runs only if its instance exists, and the title flow starts either
				// way.
				if (this.attractScreen)
				{
					Clock clock = Clock.Instance;
					if (clock != null)
					{
						clock.SimpleStartCrono();
					}
				}
				else
				{
					StartChallengePopup startChallengePopup = StartChallengePopup.Instance;
					if (startChallengePopup != null)
					{
						startChallengePopup.SetupStartChallengePopup();
					}
				}
				MainTitleFlow.Instance.StartFlow();
				return;
			}
		}
		else
		{
			asyncOperation.completed += this.OnLoadingProcessSceneCompleted;
		}
	}

	/// <summary>
	/// Twelve licence challenges map to four maps, three each; any other ID returns MATH_STATIC.
	/// </summary>
	public static Scenes GetChallengeSceneToLoad(ChallengeID challengeID)
	{
		switch (challengeID)
		{
		case ChallengeID.Race_Vinewood_Polygon1_Time_60s_Licence:
		case ChallengeID.Race_VinewoodCorkscrew_Polygon1_Time_60s_Licence:
		case ChallengeID.Drift_Vinewood_Polygon1_Points_10000pts_Licence:
			return Scenes.MAP1_MODBLOCKSCOLORS_UTRACK;
		case ChallengeID.Race_Canyon_Polygon1_Time_75s_Licence:
		case ChallengeID.Drift_Canyon_Polygon1_Points_15000pts_Licence:
		case ChallengeID.Race_CanyonEco_Polygon1_Time_75s_Licence:
			return Scenes.MAP2_PASTORAL_ECLIPSE;
		case ChallengeID.Race_Mars_Polygon1_Time_35s_Licence:
		case ChallengeID.Race_MarsBlueCorkscrew_Polygon1_Time_35s_Licence:
		case ChallengeID.Drift_Mars_Polygon1_Points_5000pts_Licence:
			return Scenes.MAP3_TIMETRIAL;
		case ChallengeID.Race_Oasis_Polygon1_Time_60s_Licence:
		case ChallengeID.Drift_Oasis_Polygon1_Points_10000pts_Licence:
		case ChallengeID.Race_OasisSandstone_Polygon1_Time_60s_Licence:
			return Scenes.MAP4_OASIS_COSMIC;
		default:
			return Scenes.MATH_STATIC;
		}
	}

	private void CheckMapZone(Scenes _scene)
	{
		// Whatever GetZone returns, null included, decides which path UnloadAdditiveScenes takes.
		this.sectorZone = this.currentGameMode.GetZone(_scene);
	}

	public static Action<Scenes> AdditiveSyncSceneLoaded;

	public static Action<Scenes> AdditiveSyncSceneUnloaded;

	public static Action<Scenes> MainSceneLoaded;

	public static Action<Zone> ZoneLoaded;

	public static Action AdditiveSyncScenesUnloaded;

	public GameMode currentGameMode;

	public bool overrideSpawnPoint;

	public CarSpawnPoint spawnPoint;

	public bool debugPause;

	/// <summary>
	/// Stays MENU_LOADING until a load sets it.
	/// </summary>
	public Scenes _currentScene = Scenes.MENU_LOADING;

	public List<Scenes> _currentAdditiveScenes;

	private List<ManagerScenes.AsyncSceneOperation> loadingScenes = new List<ManagerScenes.AsyncSceneOperation>();

	private List<ManagerScenes.AsyncSceneOperation> unLoadingScenes = new List<ManagerScenes.AsyncSceneOperation>();

	/// <summary>
	/// The highest base queued so far; OnUnloadAdditiveScenesCompleted lowers it so scenes can be
	/// loaded again.
	/// </summary>
	private int currentLoadedScenes;

	private ManagerScenes.AsyncSceneOperation mainSceneAsyncOp;

	private ManagerScenes.AsyncSceneOperation[] additiveScenesAsyncOp;

	/// <summary>
	/// Pairs an operation with its scene, because completion callbacks only receive the
	/// AsyncOperation and must find the scene by matching it.
	/// </summary>
	private struct AsyncSceneOperation
	{
		public AsyncOperation asyncOperation;

		public Scenes scene;
	}
}
