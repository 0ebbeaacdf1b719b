/*
 * Reads every active touch, finds which InGameButtons lie under it with the GraphicRaycaster, and
 * turns that into driving input. Update clears the four pressed flags, then for each touch lets
 * InputPositionUpdate set them and nudge directionValue. It eases steering back when no direction
 * was hit, and then hands the steering, gas, brake and hand-brake values to each button of the
 * matching kind. Steering ramps over time between -1 and 1, while each pedal is 1 when touched and
 * 0 otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[Il2CppDummyDll.TokenAttribute(Token = "0x200011D")]
public class InGameButtonRaycaster : MonoBehaviour
{
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000778")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
	private GraphicRaycaster m_Raycaster;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000779")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
	private EventSystem m_EventSystem;
	/// <summary>
	/// All InGameButtons under this object, inactive ones included, gathered once in Start; buttons
	/// added later are not fed.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x400077A")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
	private InGameButton[] inGameButtons;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400077B")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
	private InGameButton[] inGameButtonsClicking;
	/// <summary>
	/// Steer units per second added while a touch is on Right, or removed while on Left; at 2 and
	/// 0.02 s frames each frame moves 0.04, reaching full lock from centre in 25 frames.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x400077C")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x38")]
	public float directionSensibility;
	/// <summary>
	/// Steer units per second by which directionValue returns to zero when no touch is on Left or
	/// Right.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x400077D")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x3C")]
	public float directionGravity;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400077E")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x40")]
	private bool isDirectionPressed;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400077F")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x41")]
	private bool gasIsPressed;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000780")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x42")]
	private bool brakeIsPressed;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000781")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x43")]
	private bool handBrakeIsPressed;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000782")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x44")]
	private float directionValue;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000783")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x48")]
	private float gasValue;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000784")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x4C")]
	private float brakeValue;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000785")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x50")]
	private float handBrakeValue;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000786")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x54")]
	private int previousInputWasKeyboard;

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000717")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7B2284", Offset = "0x7B2284", VA = "0x7B2284")]
	private void Start()
	{
		m_Raycaster = GetComponent<GraphicRaycaster>();
		m_EventSystem = EventSystem.current;
		inGameButtons = GetComponentsInChildren<InGameButton>(true);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000718")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7B2328", Offset = "0x7B2328", VA = "0x7B2328")]
	private void Update()
	{
		// The flags describe only this frame's touches, so they are cleared before the touches are
		// checked.
		isDirectionPressed = false;
		gasIsPressed = false;
		brakeIsPressed = false;
		handBrakeIsPressed = false;
		foreach (Touch touch in Input.touches)
		{
			// Ended and cancelled touches are skipped, so lifting a finger releases its button in
			// that same frame.
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				InputPositionUpdate(touch.position);
			}
		}
		// Steering eases back to centre once no direction is held; the pedals are on or off.
		if (!isDirectionPressed)
		{
			// Touching Left and Right together still sets isDirectionPressed while their steps
			// offset each other, so the value is held rather than eased back to centre.
			directionValue = LinearToZero(directionValue, directionGravity * Time.deltaTime);
		}
		gasValue = gasIsPressed ? 1f : 0f;
		brakeValue = brakeIsPressed ? 1f : 0f;
		handBrakeValue = handBrakeIsPressed ? 1f : 0f;
		// Every steering button gets the same directionValue; kinds without a case here are left
		// alone.
		foreach (InGameButton inGameButton in inGameButtons)
		{
			switch (inGameButton.kind)
			{
			case InGameButton.InGameButtonKind.Left:
			case InGameButton.InGameButtonKind.Right:
				inGameButton.Steel_Update(directionValue);
				break;
			case InGameButton.InGameButtonKind.Gas:
				inGameButton.Gas_Update(gasValue);
				break;
			case InGameButton.InGameButtonKind.Brake:
				inGameButton.Brake_Update(brakeValue);
				break;
			case InGameButton.InGameButtonKind.HandBrake:
				inGameButton.HandBrake_Update(handBrakeValue);
				break;
			}
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000719")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7B2800", Offset = "0x7B2800", VA = "0x7B2800")]
	private void InputPositionUpdate(Vector3 inputPosition)
	{
		// A new pointer event per touch, with only its position filled in, is what
		// GraphicRaycaster.Raycast takes to list the UI elements under that point.
		PointerEventData pointerEventData = new PointerEventData(m_EventSystem);
		pointerEventData.position = inputPosition;
		List<RaycastResult> results = new List<RaycastResult>();
		m_Raycaster.Raycast(pointerEventData, results);
		// Each hit counts, so two fingers on Left step the value twice in one frame; hits without
		// an InGameButton are skipped.
		foreach (RaycastResult result in results)
		{
			InGameButton inGameButton = result.gameObject.GetComponent<InGameButton>();
			if (inGameButton == null)
			{
				continue;
			}
			switch (inGameButton.kind)
			{
			case InGameButton.InGameButtonKind.Left:
				isDirectionPressed = true;
				// Left and Right step by the same amount with opposite signs, clamped to -1..1.
				directionValue = Mathf.Clamp(directionValue - directionSensibility * Time.deltaTime, -1f, 1f);
				break;
			case InGameButton.InGameButtonKind.Right:
				isDirectionPressed = true;
				directionValue = Mathf.Clamp(directionValue + directionSensibility * Time.deltaTime, -1f, 1f);
				break;
			case InGameButton.InGameButtonKind.Gas:
				gasIsPressed = true;
				break;
			case InGameButton.InGameButtonKind.Brake:
				brakeIsPressed = true;
				break;
			case InGameButton.InGameButtonKind.HandBrake:
				handBrakeIsPressed = true;
				break;
			}
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600071A")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7B2C48", Offset = "0x7B2C48", VA = "0x7B2C48")]
	private float LinearToZero(float value, float amount)
	{
		// Moves value toward zero by amount, never past it.
		if (value > 0f)
		{
			// At 0.3 with amount 0.05 this gives 0.25; at 0.03 it gives 0.
			return Mathf.Max(0f, value - amount);
		}
		// Zero itself lands here and stays zero.
		return Mathf.Min(0f, value + amount);
	}
}
