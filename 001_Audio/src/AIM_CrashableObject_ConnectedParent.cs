/*
 * Tracks whether a group of crashable children has crashed and switches their components between a
 * destroyed state and a normal state. SetCrashed and ResetCrashed each return early when Crashed
 * already holds the requested state, so repeated calls do nothing. Start collects the child
 * colliders that sit on either of two stored layers.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class AIM_CrashableObject_ConnectedParent : MonoBehaviour, ISetStatus
{
	public static Action<AIM_CrashableObject_ConnectedParent> CrashableTriggered;

	public bool Crashed { get; private set; }

	private void Start()
	{
		// Each stored layer number is turned into a single-bit mask, then read back with
		// GetFirstLayerIndex for the comparison.
		this.colliders = (from c in base.GetComponentsInChildren<Collider>()
		where c.gameObject.layer == (1 << this.crashables_layer).GetFirstLayerIndex() || c.gameObject.layer == (1 << this.playerColision_layer).GetFirstLayerIndex()
		select c).ToArray<Collider>();
	}

	public void SetCrashed()
	{
		if (this.Crashed)
		{
			return;
		}
		this.Crashed = true;
		// GetComponentsInChildren includes this object's own components, so this component is
		// among them; setting Crashed just above stops a call back into SetCrashed from recursing.
		MonoBehaviour[] componentsInChildren = base.GetComponentsInChildren<MonoBehaviour>();
		int i = 0;
		int count = componentsInChildren.Length;
		while (i < count)
		{
			MonoBehaviour monoBehaviour = componentsInChildren[i];
			// The branches are exclusive and tested in this order, so a component matching several
			// types gets only the first matching action.
			if (monoBehaviour is AIM_MainObject_Animator)
			{
				AIM_MainObject_Animator animator = monoBehaviour as AIM_MainObject_Animator;
				if (animator != null)
				{
					animator.DestroyObject();
				}
			}
			else if (monoBehaviour is AIM_IDestroyable)
			{
				AIM_IDestroyable destroyable = monoBehaviour as AIM_IDestroyable;
				if (destroyable != null)
				{
					destroyable.DestroyObject();
				}
			}
			else if (monoBehaviour is ISetStatus)
			{
				ISetStatus setStatus = monoBehaviour as ISetStatus;
				setStatus.SetCrashed();
			}
			else if (monoBehaviour is AIM_CrashableObject_Connected)
			{
				// Connected props are disabled rather than destroyed, so ResetCrashed can enable
				// them again.
				monoBehaviour.enabled = false;
			}
			i++;
		}
	}

	public void ResetCrashed()
	{
		if (!this.Crashed)
		{
			return;
		}
		// Reset only touches animators and connected props; components handled by the destroyable
		// and ISetStatus branches get no call here.
		MonoBehaviour[] componentsInChildren = base.GetComponentsInChildren<MonoBehaviour>();
		int i = 0;
		int count = componentsInChildren.Length;
		while (i < count)
		{
			MonoBehaviour monoBehaviour = componentsInChildren[i];
			if (monoBehaviour is AIM_MainObject_Animator)
			{
				AIM_MainObject_Animator animator = monoBehaviour as AIM_MainObject_Animator;
				if (animator != null)
				{
					animator.Reset();
				}
			}
			else if (monoBehaviour is AIM_CrashableObject_Connected)
			{
				monoBehaviour.enabled = true;
			}
			i++;
		}
		// The flag is cleared last, after every child has been restored.
		this.Crashed = false;
	}

	private void SetUpLayerCollision()
	{
	}

	private IEnumerator AvoidCollideWithGround()
	{
		yield return null;
		yield break;
	}

	private Collider[] colliders;

	[Header("State")]
	public string playerColision_layer_name;

	public string crashables_layer_name_;

	public string crashable_Challenge_layer_name;

	private int crashables_layer;

	private int playerColision_layer;

	private int crashable_Challenge_layer;
}
