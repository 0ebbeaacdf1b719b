/*
 * Keeps a car's rigidbody kinematic while it is nearly at rest and the driver gives no throttle,
 * and lets physics move it otherwise. The throttle state comes from the action phase's NewCarInput
 * event, which is subscribed in Start and removed in OnDestroy. FixedUpdate reads that state every
 * physics step.
 */
using UnityEngine;

public class SecureSpawnCollider : MonoBehaviour
{
	private void Start()
	{
		this.mRigidbody = base.GetComponent<Rigidbody>();
		// Each car input the action phase hands over tells whether the driver gives throttle.
		this.actionPhaseLogic = ActionPhaseLogic.Instance;
		if (this.actionPhaseLogic != null)
		{
			this.actionPhaseLogic.NewCarInput += this.OnNewCarInput;
		}
	}

	private void OnDestroy()
	{
		if (this.actionPhaseLogic != null)
		{
			this.actionPhaseLogic.NewCarInput -= this.OnNewCarInput;
		}
	}

	private void OnNewCarInput(AIM_CarInput carInput)
	{
		if (carInput != null)
		{
			// Any nonzero gas value counts as throttle, and exactly zero clears it.
			if (carInput.Get_GasInput() == 0f)
			{
				this.condition_velocity = false;
			}
			if (carInput.Get_GasInput() != 0f)
			{
				this.condition_velocity = true;
			}
		}
		else
		{
			Debug.LogError("No input recived in this script");
		}
	}

	private void OnDisable()
	{
		// Zeroing the velocities on disable means the car starts from rest when it is enabled
		// again.
		this.mRigidbody.velocity = Vector3.zero;
		this.mRigidbody.angularVelocity = Vector3.zero;
	}

	private void FixedUpdate()
	{
		// Below a speed of 0.5, the body becomes kinematic without throttle and stays dynamic with
		// it; for example, speed 0.3 with no gas makes it kinematic. Because 0.5 squared is 0.25,
		// both tests select the same speeds apart from rounding.
		bool isSlow = this.mRigidbody.velocity.magnitude < 0.5f;
		bool isSlowSquared = this.mRigidbody.velocity.sqrMagnitude < 0.25f;
		if (isSlow)
		{
			if (isSlowSquared)
			{
				if (this.condition_velocity)
				{
					this.mRigidbody.isKinematic = false;
				}
				else
				{
					this.mRigidbody.isKinematic = true;
				}
			}
			else if (this.condition_velocity)
			{
				this.mRigidbody.velocity = Vector3.zero;
				this.mRigidbody.isKinematic = false;
			}
			else
			{
				this.mRigidbody.isKinematic = true;
			}
		}
		else
		{
			this.mRigidbody.isKinematic = false;
		}
	}

	private ActionPhaseLogic actionPhaseLogic;

	private Rigidbody mRigidbody;

	private bool condition_velocity;

	private bool condition_grounded;
}
