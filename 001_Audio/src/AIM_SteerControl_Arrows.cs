/*
 * Turns two on/off steering inputs, the arrow keys or calls to the public press and release
 * methods, into a steer value between -1 and 1. Each frame Update first reads the keys into
 * rightPressed and leftPressed. UpdateSteerInput then ramps directionValue toward the held side or
 * back to zero, and passes it both to the static SteerArrowsEvent and to SendSteer of
 * AIM_SteerControl.
 */
using System;
using UnityEngine;
using EVP;

[Il2CppDummyDll.TokenAttribute(Token = "0x2000119")]
public class AIM_SteerControl_Arrows : AIM_SteerControl
{
	/// <summary>
	/// Rate, in steer units per second, at which a held arrow moves directionValue; at 3 and 60
	/// frames a second each frame adds 0.05, so full lock from the middle takes 20 frames.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000762")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
	public float directionSensibility;
	/// <summary>
	/// At 2, a value of 1 is back at zero half a second after both arrows are let go.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000763")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x2C")]
	public float directionGravity;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000764")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
	private bool rightPressed;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000765")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x31")]
	private bool leftPressed;
	/// <summary>
	/// Current steer value, kept within -1..1 by the clamp while steering and by LinearToZero,
	/// which stops at zero, while returning.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000766")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
	private float directionValue;

	/// <summary>
	/// Raised with the steer value each frame the arrows are shown.
	/// </summary>
	public static Action<float> SteerArrowsEvent;

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F0")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6C8C", Offset = "0x7E6C8C", VA = "0x7E6C8C")]
	private void Update()
	{
		// Keys are read before the value is updated, so a press or release shows up in the same
		// frame's steer value.
		KeyboardControls();
		UpdateSteerInput();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F1")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6DC0", Offset = "0x7E6DC0", VA = "0x7E6DC0")]
	private void KeyboardControls()
	{
		// The arrow keys press the arrow buttons.
		if (Input.GetKeyDown(KeyCode.RightArrow)) Steer_RightPressed();
		if (Input.GetKeyUp(KeyCode.RightArrow)) Steer_RightReleased();
		if (Input.GetKeyDown(KeyCode.LeftArrow)) Steer_LeftPressed();
		if (Input.GetKeyUp(KeyCode.LeftArrow)) Steer_LeftReleased();
	}

	/// <summary>
	/// The four press and release methods only set the flags; nothing moves until the next
	/// UpdateSteerInput, and a side stays pressed until its release method is called.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F2")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6E3C", Offset = "0x7E6E3C", VA = "0x7E6E3C")]
	public void Steer_RightPressed()
	{
		rightPressed = true;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F3")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6E48", Offset = "0x7E6E48", VA = "0x7E6E48")]
	public void Steer_LeftPressed()
	{
		leftPressed = true;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F4")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6E54", Offset = "0x7E6E54", VA = "0x7E6E54")]
	public void Steer_RightReleased()
	{
		rightPressed = false;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F5")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6E5C", Offset = "0x7E6E5C", VA = "0x7E6E5C")]
	public void Steer_LeftReleased()
	{
		leftPressed = false;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F6")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6CD4", Offset = "0x7E6CD4", VA = "0x7E6CD4")]
	private void UpdateSteerInput()
	{
		// A held arrow turns the wheel toward its side at directionSensibility a second; with none
		// held it comes back to the middle at directionGravity.
		float direction = (rightPressed ? 1f : 0f) - (leftPressed ? 1f : 0f);
		// With both arrows held direction is 0, so the wheel recentres just as with none held;
		// with right held from 0.9, sensibility 3 and a 0.05 s frame, the sum 1.05 clamps to 1.
		directionValue = direction != 0f ? Mathf.Clamp(directionValue + direction * directionSensibility * Time.deltaTime, -1f, 1f) : LinearToZero(directionValue, directionGravity * Time.deltaTime);
		// The event is static and shared by every instance, so listeners hear each arrows control
		// that updates.
		SteerArrowsEvent?.Invoke(directionValue);
		SendSteer(directionValue);
	}

	/// <summary>
	/// Moves value toward zero by amount without crossing it: 0.3 with amount 0.1 gives 0.2, 0.05
	/// gives 0, and 0 stays 0 through the second branch.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F7")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6E64", Offset = "0x7E6E64", VA = "0x7E6E64")]
	private float LinearToZero(float value, float amount)
	{
		float a;
		a = value > 0f ? Mathf.Max(value - amount, 0f) : Mathf.Min(value + amount, 0f);
		return a;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F8")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6F10", Offset = "0x7E6F10", VA = "0x7E6F10")]
	public AIM_SteerControl_Arrows()
	{

	}
}
