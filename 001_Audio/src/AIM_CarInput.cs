/*
 * Holds a car's steer, gas, brake and handbrake values, which other components set through the
 * *_Update methods, and leaves it to subclasses to pass them on to a vehicle in ApplyInput, called
 * each physics step. Update watches the public jumping flag and reports a fourth jump made in the
 * air at speed to player data and analytics. Toggling ABS, TC or ESP flips a flag and starts a
 * countdown that saves the choice to the player's persistent data. Respawning, cameras and lights
 * go through the CarStatus_ActionPhase found on the same object in Awake.
 */
using EVP;
using UnityEngine;

public class AIM_CarInput : MonoBehaviour
{
	public enum DrivingAssistsMode
	{
		default_on,
		on,
		off
	}

	protected CarStatus_ActionPhase carStatus;

	protected float steerInput;

	protected float forwardInput;

	protected float reverseInput;

	protected float handBrakeInput;

	/// <summary>
	/// Subclasses check this in ApplyInput; PauseVehicle sets it to the opposite of its pause flag.
	/// </summary>
	protected bool isActive;

	public bool jumping;

	private int jumpCounter;

	private const float FLY_JUMP_TIME = 2f;

	private Chronometer jumpChrono;

	private int jumpWhileFlyingCounter;

	private const float SPEED_START_COUNTING_FLY = 5.5f;

	private const int JUMPS_NUM_START_COUNTING_FLY = 4;

	protected bool ABS;

	protected bool TC;

	protected bool ESP;

	private Countdown usingABSAssistCountdown;

	private Countdown usingTCAssistCountdown;

	private Countdown usingESPAssistCountdown;

	private const float TIME_TO_SET_TO_USE_DRIVING_ASSIST = 15f;

	private void Awake()
	{
		carStatus = GetComponent<CarStatus_ActionPhase>();
		isActive = true;
		jumpChrono = new Chronometer();
	}

	public void ToggleInputEnable(bool state)
	{
		isActive = state;
	}

	/// <summary>
	/// The base ApplyInput is empty, so without an override the stored values reach no vehicle.
	/// </summary>
	protected virtual void FixedUpdate()
	{
		ApplyInput();
	}

	protected virtual void ApplyInput()
	{
	}

	public virtual void Brake_Update(float value)
	{
		reverseInput = value;
	}

	public virtual void Gas_Update(float value)
	{
		forwardInput = value;
	}

	public virtual void HandBrake_Update(float value)
	{
		handBrakeInput = value;
	}

	public virtual void Steer_Update(float value)
	{
		steerInput = value;
	}

	public virtual void PauseVehicle(bool state)
	{
		ToggleInputEnable(!state);
	}

	public float Get_SteerInput()
	{
		return steerInput;
	}

	public float Get_GasInput()
	{
		return forwardInput;
	}
	public float Get_BreakInput()
	{
		return reverseInput;
	}

	public float Get_HandBrakeInput()
	{
		return handBrakeInput;
	}

	public virtual float Get_CurrentSpeed()
	{
		// Magnitude of the rigidbody velocity, so moving backwards also gives a positive speed.
		return carStatus.CarRigidbody.velocity.magnitude;
	}

	public virtual int Get_CurrentGear()
	{
		return 0;
	}

	public virtual float Get_NormalizedRPM()
	{
		return 0f;
	}

	public virtual bool IsBraking()
	{
		// Any brake value above zero counts, however small.
		return reverseInput > 0f;
	}

	public virtual bool IsReversing()
	{
		return false;
	}

	public virtual void RespawnAtPoint(Vector3 pos, Quaternion rot)
	{
		// The move is made between the two StopRigidbody calls on carStatus.
		carStatus.StopRigidbody(true);
		transform.SetPositionAndRotation(pos, rot);
		carStatus.StopRigidbody(false);
	}

	/// <summary>
	/// Sets the car upright where it stands, keeping its heading.
	/// </summary>
	public virtual void RespawnBehaviour()
	{
		// Dropping the vertical part removes pitch and roll: a forward of (0, 0.6, 0.8) becomes
		// (0, 0, 0.8), so the car faces world +Z standing level.
		Vector3 heading = transform.forward;
		heading.y = 0f;
		RespawnAtPoint(transform.position, Quaternion.LookRotation(heading));
	}

	private void ResetJumpFlag()
	{
		jumping = false;
		jumpCounter = 0;
		jumpChrono.Stop();
	}

	/// <summary>
	/// A jump made in the air at speed counts as flying; the fourth is reported once.
	/// </summary>
	private void CheckUseJumpLikeFly()
	{
		jumpCounter++;
		jumpChrono.Start();
		// An early return still leaves jumpCounter at 1 and the chronometer running, so the
		// jumping flag is cleared after FLY_JUMP_TIME all the same; a ground jump, or one at 5.5
		// or less, just is not counted as flying.
		if (carStatus.CheckAnyGroundedWheels() || Get_CurrentSpeed() <= SPEED_START_COUNTING_FLY)
		{
			return;
		}
		jumpWhileFlyingCounter++;
		if (jumpWhileFlyingCounter == JUMPS_NUM_START_COUNTING_FLY)
		{
			PlayerInfo playerInfo = ManagerPlayerData.Instance.GetDefaultPlayerInfo();
			playerInfo.playerPersistentData.usedFlyFeature = true;
			playerInfo.flyFeatureUsedCounter++;
			ManagerAnalytics.Instance.FireFlyFeature(carStatus.carID, gameObject.scene.name, ManagerScenes.Instance ? ManagerScenes.Instance.currentGameMode.mode.ToString() : string.Empty);
		}
	}

	public virtual void RepairBehaviour()
	{
	}

	public virtual void ChangeCamera()
	{
		carStatus.CicleTroughCameras();
	}

	public virtual void ToggleABS()
	{
		ABS = !ABS;
		RestartAssistCountdown(ref usingABSAssistCountdown, SaveABSMode);
	}

	public virtual void ToggleTC()
	{
		TC = !TC;
		RestartAssistCountdown(ref usingTCAssistCountdown, SaveTCMode);
	}

	public virtual void ToggleESP()
	{
		ESP = !ESP;
		RestartAssistCountdown(ref usingESPAssistCountdown, SaveESPMode);
	}

	/// <summary>
	/// An aid is saved once it has stayed as set for TIME_TO_SET_TO_USE_DRIVING_ASSIST seconds.
	/// </summary>
	private void RestartAssistCountdown(ref Countdown countdown, System.Action save)
	{
		// The countdown is made on the first toggle and restarted on later ones, so each aid has
		// at most one.
		if (countdown == null)
		{
			countdown = new Countdown(TIME_TO_SET_TO_USE_DRIVING_ASSIST, save);
		}
		else
		{
			countdown.Restart();
		}
	}

	private void Update()
	{
		// jumping is counted once when set, and cleared FLY_JUMP_TIME seconds later.
		if (jumping)
		{
			if (jumpCounter == 0)
			{
				CheckUseJumpLikeFly();
			}
			else if (jumpChrono.GetElapsedTime() >= FLY_JUMP_TIME)
			{
				ResetJumpFlag();
			}
		}
		// Each countdown stays null until its aid is first toggled.
		usingABSAssistCountdown?.CheckTime();
		usingTCAssistCountdown?.CheckTime();
		usingESPAssistCountdown?.CheckTime();
	}

	private void SaveABSMode()
	{
		// Only on or off is written here, so default_on remains only until the first save.
		ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.absMode = ABS ? DrivingAssistsMode.on : DrivingAssistsMode.off;
	}

	private void SaveTCMode()
	{
		ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.tcMode = TC ? DrivingAssistsMode.on : DrivingAssistsMode.off;
	}

	private void SaveESPMode()
	{
		ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.espMode = ESP ? DrivingAssistsMode.on : DrivingAssistsMode.off;
	}

	public virtual void ToggleFrontLights()
	{
		carStatus.ToggleFrontLights();
	}
}
