/*
 * Turns pointer drags on a UI area into photo camera moves. It learns the PhotoModeCamLogic from
 * the Opened event, and a pointer down starts a drag. While the drag lasts, Update sends
 * one-finger or mouse movement to RotateCam and the change in distance between two touches to
 * ZoomCam, until pointer up or disable. A slider wired to OnSliderValueChanged sets the roll.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[Il2CppDummyDll.TokenAttribute(Token = "0x2000120")]
public class PhotoModeRotateArea : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler
{
	/// <summary>
	/// Set only by the Opened event, so the area has to be enabled before photo mode opens for it
	/// to respond.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000796")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
	private PhotoModeCamLogic camLogic;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000797")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
	private bool isDraging;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000798")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x24")]
	private Vector2 currentPos;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000799")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x2C")]
	private Vector2 lastPos;
	/// <summary>
	/// Zero means no two-finger baseline yet, so the first two-finger frame only records the
	/// distance.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x400079A")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
	private float lastDistanceBetweenFingers;

	[Il2CppDummyDll.TokenAttribute(Token = "0x600072A")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81BBAC", Offset = "0x81BBAC", VA = "0x81BBAC")]
	private void OnEnable()
	{
		PhotoModeCamLogic.Opened += OnPhotoModeOpened;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600072B")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81BCBC", Offset = "0x81BCBC", VA = "0x81BCBC", Slot = "6")]
	public virtual void OnDisable()
	{
		PhotoModeCamLogic.Opened -= OnPhotoModeOpened;
		// Clearing the drag means re-enabling does not resume a drag whose pointer up never
		// arrived.
		isDraging = false;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600072C")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81BDCC", Offset = "0x81BDCC", VA = "0x81BDCC")]
	private void OnPhotoModeOpened(PhotoModeCamLogic logic)
	{
		camLogic = logic;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600072D")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81BDD4", Offset = "0x81BDD4", VA = "0x81BDD4")]
	public void OnSliderValueChanged(float value)
	{
		if (camLogic != null)
		{
			camLogic.RollCam(value);
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600072E")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81BE80", Offset = "0x81BE80", VA = "0x81BE80", Slot = "4")]
	public void OnPointerDown(PointerEventData pointerEventData)
	{
		isDraging = true;
		// Both positions start at the press point, so the first Update rotates by zero.
		currentPos = lastPos = pointerEventData.position;
		lastDistanceBetweenFingers = 0f;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600072F")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81BFB4", Offset = "0x81BFB4", VA = "0x81BFB4", Slot = "5")]
	public void OnPointerUp(PointerEventData eventData)
	{
		isDraging = false;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000730")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x81C030", Offset = "0x81C030", VA = "0x81C030")]
	private void Update()
	{
		if (!isDraging || camLogic == null)
		{
			return;
		}
		if (Input.touchCount > 1)
		{
			// Two fingers zoom by how much they spread or pinch; the first drag stays put meanwhile.
			float distance = (Input.GetTouch(0).position - Input.GetTouch(1).position).magnitude;
			// Fingers 300 apart and then 320 apart send 20 to ZoomCam, which brings the camera
			// closer.
			if (lastDistanceBetweenFingers > 0f)
			{
				camLogic.ZoomCam(distance - lastDistanceBetweenFingers);
			}
			lastDistanceBetweenFingers = distance;
			// lastPos follows the first touch during a pinch, and rotation resumes from there once
			// only one touch is left.
			lastPos = Input.GetTouch(0).position;
			return;
		}
		// Reset so that a later pinch starts a new baseline instead of zooming by the jump from
		// the old distance.
		lastDistanceBetweenFingers = 0f;
		currentPos = Input.mousePosition;
		// This frame's pointer movement in screen units becomes yaw from x and pitch from y.
		camLogic.RotateCam(currentPos - lastPos);
		lastPos = currentPos;
	}
}
