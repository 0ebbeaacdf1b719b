/*
 * Base for screens on their own Canvas. Show plays every cached child tween forward, rebuilds
 * layouts a frame later and turns input on, either at once or after a short delay; Hide plays them
 * backward and turns input off at once. The raycaster's enabled state is the shown flag.
 * PanelShowed announces each show and hide, while actualPanel changes on shows only. Tweens and
 * layouts, inactive ones included, are cached in Start, which must run before Show or Hide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Canvas), typeof(GraphicRaycaster))]
public abstract class Panel: MonoBehaviour
{
	[SerializeField]
	protected Canvas canvas;

	[SerializeField]
	protected GraphicRaycaster raycaster;

	private AimUIFX_Tween[] tweeners;

	private ILayoutController[] layouts;

	private const float DELAY_INPUT = 0.2f;

	private WaitForSecondsRealtime delayInputWait = new WaitForSecondsRealtime(DELAY_INPUT);

	/// <summary>
	/// Raised by every Show (true) and Hide (false) with the panel.
	/// </summary>
	public static Action<Panel, bool> PanelShowed;

	/// <summary>
	/// The panel shown last.
	/// </summary>
	public static Panel actualPanel;

	protected virtual void Awake()
	{
		canvas = GetComponent<Canvas>();
		raycaster = GetComponent<GraphicRaycaster>();
	}

	protected virtual void Start()
	{
		tweeners = GetComponentsInChildren<AimUIFX_Tween>(includeInactive: true);
		layouts = GetComponentsInChildren<ILayoutController>(includeInactive: true);
	}

	public virtual void Show(bool doInputTransition = true)
	{
		for (int i = 0; i < tweeners.Length; i++)
		{
			tweeners[i].PlayForward(distorsionWhenAppearing: true);
		}
		ResetLayouts();
		if (doInputTransition)
		{
			StartCoroutine(TransitionInput());
		}
		else
		{
			raycaster.enabled = true;
		}
		actualPanel = this;
		PanelShowed?.Invoke(this, true);
	}

	/// <summary>
	/// Input stays off while a countdown from 1, falling by ten per second of scaled time, runs out
	/// (about 0.1 s), and then for a further 0.2 s of real time.
	/// </summary>
	private IEnumerator TransitionInput()
	{
		float alpha = 1f;
		while (alpha > 0f)
		{
			alpha -= Time.deltaTime * 10f;
			yield return null;
		}
		yield return delayInputWait;
		raycaster.enabled = true;
		while (alpha < 1f)
		{
			alpha += Time.deltaTime * 10f;
			yield return null;
		}
	}

	public virtual void Hide()
	{
		for (int i = 0; i < tweeners.Length; i++)
		{
			tweeners[i].PlayBackward(distorsionWhenAppearing: true);
		}
		raycaster.enabled = false;
		PanelShowed?.Invoke(this, false);
	}

	public virtual bool IsShowed()
	{
		return raycaster.enabled;
	}

	protected void ResetLayouts()
	{
		StartCoroutine(ResetLayoutCoroutine());
	}

	private IEnumerator ResetLayoutCoroutine()
	{
		// Waits a frame, then sets the horizontal layout before the vertical one, in Unity's
		// layout order.
		yield return null;
		foreach (ILayoutController layoutController in layouts)
		{
			layoutController.SetLayoutHorizontal();
			layoutController.SetLayoutVertical();
		}
	}
}
