/*
 * Makes a UI widget into a steering wheel that is turned by dragging a pointer around its centre.
 * On pointer down OnPress stores the wheel centre on screen and the pointer's angle around it.
 * Each drag adds the change of that angle to wheelAngle, clamped to ±wheelAngleMax, and rotates
 * the widget to match. Once released, Update turns wheelAngle back toward zero at speedRotateBack
 * until isReset is set. Every frame the angle over wheelAngleMax, from -1 to 1, goes to the static
 * SteeringWheelEvent and to SendSteer.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[Il2CppDummyDll.TokenAttribute(Token = "0x200011A")]
public class AIM_SteerControl_SteeringWheel : AIM_SteerControl, IDragHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000768")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
	public Canvas canvasParent;
	/// <summary>
	/// Largest angle in degrees the wheel turns each way, and the divisor that maps the angle onto
	/// -1..1, so at 90 an angle of 45 sends 0.5.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000769")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
	public float wheelAngleMax;
	/// <summary>
	/// Degrees per second at which a released wheel turns back.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x400076A")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x34")]
	public float speedRotateBack;
	/// <summary>
	/// Recomputed from wheelAngle in every Update, so a value set on it from outside lasts one
	/// frame only.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x400076B")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x38")]
	public float wheelAngleScaledToOne;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400076C")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x40")]
	private RectTransform UIWidget;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400076D")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x48")]
	private Vector2 wheelCenter;
	[Il2CppDummyDll.TokenAttribute(Token = "0x400076E")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x50")]
	private float wheelAngle;
	/// <summary>
	/// Pointer angle around wheelCenter from the last press or drag, in Atan2 degrees counted
	/// counterclockwise from the positive x axis.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x400076F")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x54")]
	private float wheelOldAngle;
	/// <summary>
	/// True once the wheel is at rest at zero; Update skips resetWheel while it is set, and a new
	/// press clears it.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000770")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x58")]
	private bool isReset;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000771")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x59")]
	private bool isPressed;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000772")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x5C")]
	private Rect thingy;

	/// <summary>
	/// Raised with the steer value each frame the wheel is shown.
	/// </summary>
	public static Action<float> SteeringWheelEvent;

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006F9")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6F24", Offset = "0x7E6F24", VA = "0x7E6F24")]
	private void Start()
	{
		// The RectTransform is cached before reset, which rotates it.
		UIWidget = GetComponent<RectTransform>();
		reset();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006FA")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6F7C", Offset = "0x7E6F7C", VA = "0x7E6F7C")]
	private void Update()
	{
		// A let-go wheel turns back to the middle; the steer value is the angle over wheelAngleMax.
		if (!isPressed && !isReset)
		{
			// Runs only after a release that left the wheel off centre.
			resetWheel();
		}
		wheelAngleScaledToOne = wheelAngle / wheelAngleMax;
		SteeringWheelEvent?.Invoke(wheelAngleScaledToOne);
		SendSteer(wheelAngleScaledToOne);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006FB")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E7110", Offset = "0x7E7110", VA = "0x7E7110")]
	private void OnPress(bool isPressed, Vector2 pressPoss, Camera eventCamera)
	{
		this.isPressed = isPressed;
		if (isPressed)
		{
			// The widget sits on a screen-space canvas, so its position is its centre on screen.
			wheelCenter = UIWidget.position;
			// Storing the angle at the press makes the first drag measure from where the pointer
			// went down, so grabbing the rim anywhere does not make the wheel jump.
			wheelOldAngle = Mathf.Atan2(pressPoss.y - wheelCenter.y, pressPoss.x - wheelCenter.x) * Mathf.Rad2Deg;
			isReset = false;
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006FC")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E7318", Offset = "0x7E7318", VA = "0x7E7318")]
	private void OnDrag(Vector2 delta, Vector2 pressPoss)
	{
		doSteeringCalculations(pressPoss);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006FD")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E735C", Offset = "0x7E735C", VA = "0x7E735C")]
	private void doSteeringCalculations(Vector2 pressPoss)
	{
		// Turning the pointer clockwise around the centre turns the wheel right (positive).
		float angle = Mathf.Atan2(pressPoss.y - wheelCenter.y, pressPoss.x - wheelCenter.x) * Mathf.Rad2Deg;
		// DeltaAngle gives the shortest signed step, so crossing the ±180 seam of Atan2 from 170
		// to -170 counts as 20 degrees, not -340. Example: the pointer moves from 90, straight
		// above the centre, to 80; DeltaAngle is -10 and wheelAngle grows by 10.
		wheelAngle = Mathf.Clamp(wheelAngle - Mathf.DeltaAngle(wheelOldAngle, angle), -wheelAngleMax, wheelAngleMax);
		// The new angle becomes the base even when the clamp held wheelAngle at its limit, so
		// turning back moves the wheel at once.
		wheelOldAngle = angle;
		doSteeringWidgetRotation();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006FE")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E750C", Offset = "0x7E750C", VA = "0x7E750C")]
	private void doSteeringWidgetRotation()
	{
		// Z is negated because a positive z turns a UI element counterclockwise, while a positive
		// wheelAngle is a clockwise turn.
		UIWidget.localEulerAngles = new Vector3(0f, 0f, -wheelAngle);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x60006FF")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E6FD8", Offset = "0x7E6FD8", VA = "0x7E6FD8")]
	private void resetWheel()
	{
		// Steps toward zero without overshooting: at 30 degrees, speedRotateBack 180 and a 0.05 s
		// frame the angle becomes 21; at 5 it becomes 0.
		wheelAngle = wheelAngle > 0f ? Mathf.Max(wheelAngle - speedRotateBack * Time.deltaTime, 0f) : Mathf.Min(wheelAngle + speedRotateBack * Time.deltaTime, 0f);
		// The step stops exactly at 0, so this flag does get set and ends the return.
		isReset = wheelAngle == 0f;
		doSteeringWidgetRotation();
	}

	/// <summary>
	/// Snaps the wheel to the centre at once and marks it at rest instead of letting it turn back;
	/// Start calls it, and it is public for other callers.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x6000700")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E763C", Offset = "0x7E763C", VA = "0x7E763C")]
	public void reset()
	{
		isPressed = false;
		wheelAngle = 0f;
		isReset = true;
		doSteeringWidgetRotation();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000701")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E7314", Offset = "0x7E7314", VA = "0x7E7314")]
	private void log(string info)
	{
		Debug.Log(info);
	}

	/// <summary>
	/// These three handlers are called by the EventSystem for this widget and pass the pointer's
	/// screen position on to OnPress and OnDrag.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x6000702")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E764C", Offset = "0x7E764C", VA = "0x7E764C", Slot = "4")]
	public void OnDrag(PointerEventData eventData)
	{
		OnDrag(eventData.delta, eventData.position);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000703")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E76B4", Offset = "0x7E76B4", VA = "0x7E76B4", Slot = "5")]
	public void OnPointerDown(PointerEventData eventData)
	{
		OnPress(true, eventData.position, eventData.pressEventCamera);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000704")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E773C", Offset = "0x7E773C", VA = "0x7E773C", Slot = "6")]
	public void OnPointerUp(PointerEventData eventData)
	{
		// Release clears isPressed but leaves isReset false, which is what lets Update start
		// turning the wheel back.
		OnPress(false, eventData.position, eventData.pressEventCamera);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000705")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7E77C4", Offset = "0x7E77C4", VA = "0x7E77C4")]
	public AIM_SteerControl_SteeringWheel()
	{

	}
}
