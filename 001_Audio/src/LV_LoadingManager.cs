/*
 * Shows or hides the loading canvas, its raycaster and its parent object together, and notifies
 * static listeners when the screen is hidden.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LV_LoadingManager : SceneSingleton<LV_LoadingManager>
{
	/// <summary>
	/// Shows or hides the loading screen; hiding raises OnLoadingDisabled.
	/// </summary>
	public void ToggleLoading(bool state)
	{
		base.StartCoroutine(this._ToggleLoading(state));
	}

	/// <summary>
	/// The coroutine never yields a value, so its whole body runs inside the StartCoroutine call.
	/// </summary>
	private IEnumerator _ToggleLoading(bool state)
	{
		if (state)
		{
			this.canvas.enabled = true;
			this.raycaster.enabled = true;
			this.parent.SetActive(true);
			yield break;
		}
		this.canvas.enabled = false;
		this.raycaster.enabled = false;
		this.parent.SetActive(false);
		if (LV_LoadingManager.OnLoadingDisabled != null)
		{
			LV_LoadingManager.OnLoadingDisabled();
		}
		yield break;
	}

	/// <summary>
	/// Static, so any handler stays attached across instances and scenes until it is removed.
	/// </summary>
	public static Action OnLoadingDisabled;

	public Canvas canvas;

	public GraphicRaycaster raycaster;

	public GameObject parent;
}
