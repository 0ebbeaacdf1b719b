using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class ManagerScenes
{
	/// <summary>
	/// The sector of the current map, null when it has none.
	/// </summary>
	private SectorZone sectorZone;

	/// <summary>
	/// The attract screen starts the clock once the action phase scenes are in, instead of the
	/// challenge popup.
	/// </summary>
	public bool attractScreen;

	/// <summary>
	/// Loads a scene and ends when it is loaded; started gets the operation as soon as it exists.
	/// </summary>
	public static IEnumerator LoadSceneAsyncCoroutine(string sceneName, LoadSceneMode mode, Action<AsyncOperation> started = null)
	{
		AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(sceneName, mode);
		if (started != null)
		{
			started(asyncOperation);
		}
		yield return asyncOperation;
	}

	private IEnumerator AsyncLoad(Scenes scene)
	{
		return ManagerScenes.LoadSceneAsyncCoroutine(scene.ToString(), LoadSceneMode.Additive, delegate(AsyncOperation asyncOperation)
		{
			ManagerScenes.AsyncSceneOperation item;
			item.asyncOperation = asyncOperation;
			item.scene = scene;
			this.loadingScenes.Add(item);
			asyncOperation.completed += this.OnLoadAdditiveSceneAsyncCompleted;
		});
	}
}
