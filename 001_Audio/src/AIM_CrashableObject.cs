/*
 * Makes a physics prop react when an object on the configured layer hits it or passes through its
 * trigger, then lets it settle and puts it back once the car is far away. Awake and Start cache
 * the starting pose, the rigidbody, two layer numbers and the drag values. The three Unity
 * callbacks route into overridable behaviour methods, and each behaviour does the same three
 * things: it raises the shared CrashableTriggered action, restarts a timer coroutine that freezes
 * the body, and starts a watcher coroutine that polls the car's distance. The
 * conditionFlag_goodAsNew flag is shared by the callbacks and coroutines and decides whether enter
 * events are accepted.
 */
using System.Collections;
using UnityEngine;

public class AIM_CrashableObject : MonoBehaviour
{
	protected virtual void Awake()
	{
		this.originalGlobalPosition = base.transform.position;
		this.originalGlobalRotation = base.transform.rotation;
		this.rb = base.GetComponent<Rigidbody>();
		// NameToLayer returns -1 for a name it does not know, and no object sits on layer -1, so
		// in that case no behaviour ever runs.
		this.layerNum = LayerMask.NameToLayer(this.playerColision_layer_name);
		this.playerLayer = LayerMask.NameToLayer("Player");
		// This wait is built once and reused by every StopRigidbodyAfterHit run, so changing
		// secondsToStopAfterTriggerExit during play has no effect.
		this.stopAfterExitWait = new WaitForSeconds(this.secondsToStopAfterTriggerExit);
	}

	private void Start()
	{
		if (this.COM != null)
		{
			this.rb.centerOfMass = this.COM.localPosition;
		}
		// The rotation freeze is only ever set to true here, so leaving the option false keeps
		// whatever the rigidbody already had.
		if (this.mustFreezeRotation)
		{
			this.rb.freezeRotation = this.mustFreezeRotation;
		}
		// Drag is cached after the rigidbody is configured so that StopRigidbodyAfterHit can
		// restore these values.
		this.originalDrag = this.rb.drag;
		this.originalAngularDrag = this.rb.angularDrag;
	}

	private void OnCollisionEnter(Collision collision)
	{
		// Enter events are ignored while the flag is false, which is after StopRigidbodyAfterHit
		// has frozen the prop and until a reposition finishes.
		if (collision.gameObject.layer == this.layerNum && this.conditionFlag_goodAsNew)
		{
			this.CollisionEnterBehaviour(collision);
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.layer == this.layerNum && this.conditionFlag_goodAsNew)
		{
			this.TriggerEnterBehaviour(collider);
		}
	}

	private void OnTriggerExit(Collider collider)
	{
		// Exit is not gated by the flag, so leaving a frozen prop still restarts the timer and
		// starts another watcher.
		if (collider.gameObject.layer == this.layerNum)
		{
			this.TriggerExitBehaviour(collider);
		}
	}

	/// <summary>
	/// Polls every secondsToRefresh seconds until the car object is inactive and at least
	/// minimunDistanceToRespawn away from the prop's starting point. With the default of 20, a car
	/// 25 units away triggers the reset, while one 15 units away keeps the loop waiting.
	/// </summary>
	private IEnumerator CheckRepositionCondition()
	{
		for (;;)
		{
			yield return new WaitForSeconds(this.secondsToRefresh);
			if (!this.carReference.activeSelf)
			{
				float distance = Vector3.Distance(this.originalGlobalPosition, this.carReference.transform.position);
				if (distance >= this.minimunDistanceToRespawn)
				{
					this.rb.velocity = Vector3.zero;
					this.rb.angularVelocity = Vector3.zero;
					this.conditionFlag_goodAsNew = false;
					this.rb.constraints = RigidbodyConstraints.FreezeAll;
					this.RepositionObject();
					// Setting constraints to None also clears the rotation freeze, so the freeze
					// is applied again after the short wait.
					this.rb.constraints = RigidbodyConstraints.None;
					yield return new WaitForSeconds(0.2f);
					if (this.mustFreezeRotation)
					{
						this.rb.freezeRotation = this.mustFreezeRotation;
					}
					// Setting the flag again lets the restored prop be hit again, and break ends
					// this watcher.
					this.conditionFlag_goodAsNew = true;
					break;
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Polls in the same way as CheckRepositionCondition but only snaps the transform back. The
	/// flag and the FreezeAll constraints set by StopRigidbodyAfterHit stay in place, so enter
	/// events remain ignored afterwards.
	/// </summary>
	private IEnumerator CheckNoRepositionCondition()
	{
		for (;;)
		{
			yield return new WaitForSeconds(this.secondsToRefresh);
			if (!this.carReference.activeSelf)
			{
				float distance = Vector3.Distance(this.originalGlobalPosition, this.carReference.transform.position);
				if (distance >= this.minimunDistanceToRespawn)
				{
					this.rb.velocity = Vector3.zero;
					this.rb.angularVelocity = Vector3.zero;
					base.transform.SetPositionAndRotation(this.originalGlobalPosition, this.originalGlobalRotation);
					break;
				}
			}
		}
		yield break;
	}

	private IEnumerator StopRigidbodyAfterHit()
	{
		// The prop moves freely for secondsToStopAfterTriggerExit, the wait made in Awake.
		yield return this.stopAfterExitWait;
		// After the wait, clearing the flag blocks further enter events and FreezeAll pins the
		// prop where it stopped.
		this.conditionFlag_goodAsNew = false;
		this.rb.constraints = RigidbodyConstraints.FreezeAll;
		this.rb.drag = this.originalDrag;
		this.rb.angularDrag = this.originalAngularDrag;
		yield break;
	}

	public virtual void TriggerEnterBehaviour(Collider collider)
	{
		if (AIM_CrashableObject_ConnectedParent.CrashableTriggered != null)
		{
			AIM_CrashableObject_ConnectedParent.CrashableTriggered(base.GetComponentInParent<AIM_CrashableObject_ConnectedParent>());
		}
		// Only one stop timer runs at a time, because a new hit cancels the pending one and the
		// delay starts over. For example, hits 0.3 s apart with a 0.5 s delay freeze the prop 0.5
		// s after the last hit.
		if (this.StopRigidbodyAfterHit_Routine != null)
		{
			base.StopCoroutine(this.StopRigidbodyAfterHit_Routine);
		}
		this.StopRigidbodyAfterHit_Routine = this.StopRigidbodyAfterHit();
		base.StartCoroutine(this.StopRigidbodyAfterHit_Routine);
		// Unlike the timer, watchers are not cancelled, so each call adds another polling
		// coroutine that runs alongside any earlier ones.
		if (this.reposition)
		{
			base.StartCoroutine(this.CheckRepositionCondition());
		}
		else
		{
			base.StartCoroutine(this.CheckNoRepositionCondition());
		}
	}

	public virtual void TriggerExitBehaviour(Collider collider)
	{
		if (AIM_CrashableObject_ConnectedParent.CrashableTriggered != null)
		{
			AIM_CrashableObject_ConnectedParent.CrashableTriggered(base.GetComponentInParent<AIM_CrashableObject_ConnectedParent>());
		}
		if (this.StopRigidbodyAfterHit_Routine != null)
		{
			base.StopCoroutine(this.StopRigidbodyAfterHit_Routine);
		}
		this.StopRigidbodyAfterHit_Routine = this.StopRigidbodyAfterHit();
		base.StartCoroutine(this.StopRigidbodyAfterHit_Routine);
		if (this.reposition)
		{
			base.StartCoroutine(this.CheckRepositionCondition());
		}
		else
		{
			base.StartCoroutine(this.CheckNoRepositionCondition());
		}
	}

	public virtual void CollisionEnterBehaviour(Collision collision)
	{
		if (AIM_CrashableObject_ConnectedParent.CrashableTriggered != null)
		{
			AIM_CrashableObject_ConnectedParent.CrashableTriggered(base.GetComponentInParent<AIM_CrashableObject_ConnectedParent>());
		}
		if (this.StopRigidbodyAfterHit_Routine != null)
		{
			base.StopCoroutine(this.StopRigidbodyAfterHit_Routine);
		}
		this.StopRigidbodyAfterHit_Routine = this.StopRigidbodyAfterHit();
		base.StartCoroutine(this.StopRigidbodyAfterHit_Routine);
		if (this.reposition)
		{
			base.StartCoroutine(this.CheckRepositionCondition());
		}
		else
		{
			base.StartCoroutine(this.CheckNoRepositionCondition());
		}
	}

	/// <summary>
	/// This is the override point used by the reposition watcher; the base version restores the
	/// pose saved in Awake.
	/// </summary>
	protected virtual void RepositionObject()
	{
		base.transform.SetPositionAndRotation(this.originalGlobalPosition, this.originalGlobalRotation);
	}

	[Header("State")]
	public string playerColision_layer_name;

	public string crashables_layer_name;

	public GameObject carReference;

	public float minimunDistanceToRespawn = 20f;

	public float secondsToRefresh = 1f;

	public float secondsToStopAfterTriggerExit = 0.5f;

	public bool reposition;

	/// <summary>
	/// Starts true and is the gate for enter events, read and written by the callbacks and both
	/// coroutines.
	/// </summary>
	private bool conditionFlag_goodAsNew = true;

	private Vector3 originalGlobalPosition;

	private Quaternion originalGlobalRotation;

	protected Rigidbody rb;

	public Transform COM;

	public ParticleSystem particleEffect;

	public bool mustFreezeRotation;

	protected int layerNum;

	protected int playerLayer;

	private Rigidbody enteredRigidbody;

	private IEnumerator StopRigidbodyAfterHit_Routine;

	private WaitForSeconds stopAfterExitWait;

	private float originalDrag;

	private float originalAngularDrag;

	protected AIM_CrashableObject_ConnectedParent crashableParent;
}
