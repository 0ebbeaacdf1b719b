/*
 * Drives a photo-mode orbit camera around the player's car. RotateCam, RollCam and ZoomCam only
 * change the target transforms yaw_T, pitch_T and camera_T and the zoom distance, and Update eases
 * the visible yawAxis, pitchAxis and camTransform toward them each frame. OnEnable places the rig
 * on the car and records the time scale, the starting rotations and the zoom. Close runs _Close,
 * which puts those back and raises Closed. Showing the pause panel also closes the rig.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Il2CppDummyDll.TokenAttribute(Token = "0x200011F")]
public class PhotoModeCamLogic : SceneSingleton<PhotoModeCamLogic>
{
	/// <summary>
	/// Time.timeScale at the moment of opening, put back by _Close.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000787")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
	private float lastTimeScale;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000788")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x1C")]
	private bool aimCam;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000789")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
	private CarStatus carStatus;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078A")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
	public Transform yawAxis;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078B")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
	public Transform pitchAxis;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078C")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x38")]
	public Transform camTransform;
	/// <summary>
	/// Targets written by input; yawAxis, pitchAxis and camTransform follow these in Update.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078D")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x40")]
	public Transform yaw_T;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078E")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x48")]
	public Transform pitch_T;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078F")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x50")]
	public Transform camera_T;
	/// <summary>
	/// Wanted distance of the camera from its pivot, applied along camera_T's direction.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000790")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x58")]
	private float zoom;
	/// <summary>
	/// Rotations of yaw_T and pitch_T captured on opening; _Close restores both the targets and the
	/// visible axes to them.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000791")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x5C")]
	private Quaternion init_yaw_rot;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000792")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x6C")]
	private Quaternion init_pitch_rot;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000793")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
	public static Action<PhotoModeCamLogic> Opened;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000794")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8")]
	public static Action<PhotoModeCamLogic> Closed;
	/// <summary>
	/// The running close coroutine, or null; lets Close stop one before starting another.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000795")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x80")]
	private IEnumerator CloseRoutine;

	/// <summary>
	/// ROTATE_SPEED is degrees per unit of drag, MAX_PITCH and MAX_ROLL are degrees, ZOOM_SPEED is
	/// distance per unit of pinch, MIN_ZOOM and MAX_ZOOM are factors of camera_T's distance, and
	/// EASE_SPEED sets how fast the visible rig follows.
	/// </summary>
	private const float ROTATE_SPEED = 0.2f;
	private const float MAX_PITCH = 80f;
	private const float MAX_ROLL = 180f;
	private const float ZOOM_SPEED = 0.01f;
	private const float MIN_ZOOM = 0.5f;
	private const float MAX_ZOOM = 2f;
	private const float EASE_SPEED = 10f;

	/// <summary>
	/// The challenge being played while the photo is taken; none in free drive.
	/// </summary>
	public ChallengeID challengeID = ChallengeID.none;

	public CarStatus FramedCar => carStatus;

	/// <summary>
	/// Opens the rig: it becomes active, and OnEnable keeps what Close puts back.
	/// </summary>
	public void Init()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Repairs the framed car.
	/// </summary>
	public void ResetCar()
	{
		carStatus.GetComponent<AIM_CarInput>().RepairBehaviour();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000720")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x819FE4", Offset = "0x819FE4", VA = "0x819FE4")]
	private void OnEnable()
	{
		lastTimeScale = Time.timeScale;
		// carStatus is null when ReferencesGatherer has no car controller, and the rig then stays
		// where it is.
		carStatus = ReferencesGatherer.GetInstance().carController?.carControllerCarStatus.CarStatus;
		// Falls back to none when there is no ChallengeManager or no current challenge.
		challengeID = ChallengeManager.Instance?.CurrentChallenge?.challengeID ?? ChallengeID.none;
		if (carStatus != null)
		{
			transform.position = carStatus.transform.position;
		}
		// Captured on every opening; _Close restores these same values.
		init_yaw_rot = yaw_T.localRotation;
		init_pitch_rot = pitch_T.localRotation;
		// The starting zoom is camera_T's own distance, so Update begins with no change in
		// distance.
		zoom = camera_T.localPosition.magnitude;
		// Removed again in OnDisable, so each enable adds exactly one handler.
		ScreenHandler.PanelShowed += OnPausePanelShowed;
		// PhotoModeRotateArea gets its reference to this rig from this event.
		Opened?.Invoke(this);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000721")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81A7AC", Offset = "0x81A7AC", VA = "0x81A7AC")]
	public void Close()
	{
		if (CloseRoutine != null)
		{
			StopCoroutine(CloseRoutine);
		}
		CloseRoutine = _Close();
		StartCoroutine(CloseRoutine);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000722")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81A8D4", Offset = "0x81A8D4", VA = "0x81A8D4")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x64B8B4", Offset = "0x64B8B4")]
	private IEnumerator _Close()
	{
		// Everything is put back before the first yield, since the panel destroys the rig at the
		// end of the frame it closes in.
		yaw_T.localRotation = yawAxis.localRotation = init_yaw_rot;
		pitch_T.localRotation = pitchAxis.localRotation = init_pitch_rot;
		// zoom and camTransform's position are set straight to camera_T's distance, without
		// easing.
		zoom = camera_T.localPosition.magnitude;
		camTransform.localPosition = camera_T.localPosition;
		// Restores the time scale recorded in OnEnable.
		Time.timeScale = lastTimeScale;
		// Cleared before Closed is raised, so a listener that calls Close again starts a new
		// routine instead of stopping this one.
		CloseRoutine = null;
		Closed?.Invoke(this);
		yield break;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000723")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81A974", Offset = "0x81A974", VA = "0x81A974")]
	private void OnPausePanelShowed(Panel _panel, bool showOrHide)
	{
		// Only the pause panel being shown closes photo mode; hiding it, or showing other panels,
		// does nothing.
		if (showOrHide && _panel is UIPause)
		{
			Close();
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000724")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81AA84", Offset = "0x81AA84", VA = "0x81AA84")]
	private void OnDisable()
	{
		ScreenHandler.PanelShowed -= OnPausePanelShowed;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000725")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81AC0C", Offset = "0x81AC0C", VA = "0x81AC0C")]
	public void RollCam(float rollFactor)
	{
		Vector3 euler = camera_T.localEulerAngles;
		// A rollFactor from -1 to 1 maps to -180..180 degrees of roll; camera_T's pitch and yaw
		// are kept.
		camera_T.localRotation = Quaternion.Euler(euler.x, euler.y, rollFactor * MAX_ROLL);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000726")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81ACE8", Offset = "0x81ACE8", VA = "0x81ACE8")]
	public void RotateCam(Vector2 rotateVector)
	{
		// Yaw turns about the up axis by 0.2 degrees per unit of x, with no limit.
		yaw_T.localRotation = Quaternion.AngleAxis(rotateVector.x * ROTATE_SPEED, Vector3.up) * yaw_T.localRotation;
		Vector3 euler = pitch_T.localEulerAngles;
		// Euler angles come back in 0..360, so 350 is read as -10 before clamping; without this,
		// pitches below zero would clamp to 80.
		float pitch = euler.x > 180f ? euler.x - 360f : euler.x;
		// Upward movement lowers the pitch: 50 units up from 0 gives -10 degrees, and the result
		// stays within ±80.
		pitch = Mathf.Clamp(pitch - rotateVector.y * ROTATE_SPEED, -MAX_PITCH, MAX_PITCH);
		pitch_T.localRotation = Quaternion.Euler(pitch, euler.y, euler.z);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000727")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81B14C", Offset = "0x81B14C", VA = "0x81B14C")]
	public void ZoomCam(float _zoom)
	{
		// Limits are relative to camera_T's own distance, which this class never moves: at 4 the
		// zoom stays within 2..8, and a pinch that widens by 100 units brings the camera 1 closer.
		float initialZoom = camera_T.localPosition.magnitude;
		zoom = Mathf.Clamp(zoom - _zoom * ZOOM_SPEED, initialZoom * MIN_ZOOM, initialZoom * MAX_ZOOM);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000728")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81B420", Offset = "0x81B420", VA = "0x81B420")]
	private void Update()
	{
		// Unscaled, since photo mode is opened from the pause, where time stands still.
		float t = Mathf.Clamp01(Time.unscaledDeltaTime * EASE_SPEED);
		// With EASE_SPEED 10 at 60 frames a second t is about 0.17, so each frame covers about a
		// sixth of the remaining gap, and a frame of 0.1 s or more snaps to the target.
		yawAxis.localRotation = Quaternion.Lerp(yawAxis.localRotation, yaw_T.localRotation, t);
		pitchAxis.localRotation = Quaternion.Lerp(pitchAxis.localRotation, pitch_T.localRotation, t);
		camTransform.localRotation = Quaternion.Lerp(camTransform.localRotation, camera_T.localRotation, t);
		// The position keeps camera_T's direction and uses zoom for its length.
		camTransform.localPosition = Vector3.Lerp(camTransform.localPosition, camera_T.localPosition.normalized * zoom, t);
	}
}
