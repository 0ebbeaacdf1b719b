using EVP;
using UnityEngine;

/// <summary>
/// Base input layer for a car. Its virtual members are the hooks that AIM_CarInput_Edys overrides
/// for Edy's Vehicle Physics.
/// </summary>
public class AIM_CarInput : MonoBehaviour
{
	/// <summary>
	/// Three states for a driving aid: default_on, on and off.
	/// </summary>
	public enum DrivingAssistsMode
	{
		default_on,
		on,
		off
	}

	/// <summary>
	/// Protected so that derived input classes can read it directly.
	/// </summary>
	protected CarStatus_ActionPhase carStatus;

	/// <summary>
	/// The last steering, throttle, reverse and handbrake values are kept here and read through the
	/// Get_ methods.
	/// </summary>
	protected float steerInput;

	protected float forwardInput;

	protected float reverseInput;

	protected float handBrakeInput;

	protected bool isActive;

	public bool jumping;

	private int jumpCounter;

	private const float FLY_JUMP_TIME = 2f;

	private Chronometer jumpChrono;

	private int jumpWhileFlyingCounter;

	private const float SPEED_START_COUNTING_FLY = 5.5f;

	private const int JUMPS_NUM_START_COUNTING_FLY = 4;

	/// <summary>
	/// Current on/off state of each driving aid, kept apart from its DrivingAssistsMode setting.
	/// </summary>
	protected bool ABS;

	protected bool TC;

	protected bool ESP;

	private Countdown usingABSAssistCountdown;

	private Countdown usingTCAssistCountdown;

	private Countdown usingESPAssistCountdown;

	/// <summary>
	/// Time in seconds for each of the three assist countdowns.
	/// </summary>
	private const float TIME_TO_SET_TO_USE_DRIVING_ASSIST = 15f;

	private void Awake()
	{
	}

	public void ToggleInputEnable(bool state)
	{
	}

	/// <summary>
	/// Virtual so that a subclass can change how input is applied each physics step.
	/// </summary>
	protected virtual void FixedUpdate()
	{
	}

	protected virtual void ApplyInput()
	{
	}

	public virtual void Brake_Update(float value)
	{
	}

	public virtual void Gas_Update(float value)
	{
	}

	public virtual void HandBrake_Update(float value)
	{
	}

	public virtual void Steer_Update(float value)
	{
	}

	public virtual void PauseVehicle(bool state)
	{
	}

	public float Get_SteerInput()
	{
		return 0f;
	}

	public float Get_GasInput()
	{
		return 0f;
	}
	/// <summary>
	/// The name keeps its spelling because callers use it as it stands.
	/// </summary>
	public float Get_BreakInput()
	{
		return 0f;
	}

	public float Get_HandBrakeInput()
	{
		return 0f;
	}

	public virtual float Get_CurrentSpeed()
	{
		return 0f;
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
		return false;
	}

	public virtual bool IsReversing()
	{
		return false;
	}

	public virtual void RespawnAtPoint(Vector3 pos, Quaternion rot)
	{
	}

	public virtual void RespawnBehaviour()
	{
	}

	private void ResetJumpFlag()
	{
	}

	private void CheckUseJumpLikeFly()
	{
	}

	public virtual void RepairBehaviour()
	{
	}

	public virtual void ChangeCamera()
	{
	}

	public virtual void ToggleABS()
	{
	}

	public virtual void ToggleTC()
	{
	}

	public virtual void ToggleESP()
	{
	}

	private void Update()
	{
	}

	private void SaveABSMode()
	{
	}

	private void SaveTCMode()
	{
	}

	private void SaveESPMode()
	{
	}

	public virtual void ToggleFrontLights()
	{
	}
}
