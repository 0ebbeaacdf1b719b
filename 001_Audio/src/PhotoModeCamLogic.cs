using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Photo-mode camera, one per scene through SceneSingleton.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x200011F")]
public class PhotoModeCamLogic : SceneSingleton<PhotoModeCamLogic>
{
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
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078D")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x40")]
	public Transform yaw_T;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078E")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x48")]
	public Transform pitch_T;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400078F")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x50")]
	public Transform camera_T;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000790")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x58")]
	private float zoom;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000791")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x5C")]
	private Quaternion init_yaw_rot;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000792")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x6C")]
	private Quaternion init_pitch_rot;
	/// <summary>
	/// Static events, so subscribers are shared across scenes and must remove their handlers when
	/// disabled.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000793")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
	public static Action<PhotoModeCamLogic> Opened;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000794")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8")]
	public static Action<PhotoModeCamLogic> Closed;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000795")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x80")]
	private IEnumerator CloseRoutine;

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000720")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x819FE4", Offset = "0x819FE4", VA = "0x819FE4")]
	private void OnEnable()
	{

	}

	/// <summary>
	/// The public entry point for closing; _Close is the coroutine behind it.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x6000721")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81A7AC", Offset = "0x81A7AC", VA = "0x81A7AC")]
	public void Close()
	{

	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000722")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81A8D4", Offset = "0x81A8D4", VA = "0x81A8D4")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x64B8B4", Offset = "0x64B8B4")]
	private IEnumerator _Close()
	{
		return null;
	}

	/// <summary>
	/// Receives a panel and a show-or-hide flag whenever the pause panel changes.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x6000723")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81A974", Offset = "0x81A974", VA = "0x81A974")]
	private void OnPausePanelShowed(Panel _panel, bool showOrHide)
	{

	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000724")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81AA84", Offset = "0x81AA84", VA = "0x81AA84")]
	private void OnDisable()
	{

	}

	/// <summary>
	/// RollCam, RotateCam and ZoomCam are public so UI input can drive them.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x6000725")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81AC0C", Offset = "0x81AC0C", VA = "0x81AC0C")]
	public void RollCam(float rollFactor)
	{

	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000726")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81ACE8", Offset = "0x81ACE8", VA = "0x81ACE8")]
	public void RotateCam(Vector2 rotateVector)
	{

	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000727")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81B14C", Offset = "0x81B14C", VA = "0x81B14C")]
	public void ZoomCam(float _zoom)
	{

	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000728")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81B420", Offset = "0x81B420", VA = "0x81B420")]
	private void Update()
	{

	}
}
