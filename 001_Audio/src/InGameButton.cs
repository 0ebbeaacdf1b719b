/*
 * Connects an on-screen driving control to the car. Each instance has a kind, and
 * InGameButtonRaycaster passes steering, gas, brake and hand-brake values through the *_Update
 * methods to the CarInputManager found in Start. A ResetButton registers ResetClick on its Button.
 * ResetClick, ToggleABS, ToggleTC and ToggleESP act on the AIM_CarInput of the vehicle the
 * VehicleManager has current, which the button tracks from OnEnable and the onVehicleChanged
 * event.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

[Il2CppDummyDll.TokenAttribute(Token = "0x200011C")]
public class InGameButton : MonoBehaviour
{
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000773")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
	private Button mButton;
	/// <summary>
	/// Decides the button's role: the raycaster only feeds values to Left, Right, Gas, Brake and
	/// HandBrake, and Start only wires a click for ResetButton.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000774")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
	public InGameButton.InGameButtonKind kind;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000775")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
	private CarInputManager carInput;
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000776")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
	private VehicleManager vehicleManager;
	/// <summary>
	/// Vehicle whose AIM_CarInput the click methods use; set in OnEnable from currentVehicle and
	/// replaced on each onVehicleChanged.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000777")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x38")]
	private VehicleController manager_selected_target;

	[Il2CppDummyDll.TokenAttribute(Token = "0x600070A")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89F2BC", Offset = "0x89F2BC", VA = "0x89F2BC")]
	private void Start()
	{
		mButton = GetComponent<Button>();
		// Looked up once here; every *_Update call goes through this one CarInputManager.
		carInput = FindObjectOfType<CarInputManager>();
		if (kind == InGameButton.InGameButtonKind.ResetButton && mButton != null)
		{
			// Only reset buttons get a click listener here; ToggleABS, ToggleTC and ToggleESP are
			// public for other callers.
			mButton.onClick.AddListener(ResetClick);
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600070B")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89F3A0", Offset = "0x89F3A0", VA = "0x89F3A0")]
	private void OnEnable()
	{
		if (vehicleManager == null)
		{
			// The manager is searched for only once and kept across disable and enable.
			vehicleManager = FindObjectOfType<VehicleManager>();
		}
		if (vehicleManager != null)
		{
			// Subscribing here and unsubscribing in OnDisable keeps one handler per enable, so a
			// re-enabled button is not notified twice.
			vehicleManager.onVehicleChanged += OnVehicleChanged;
			// Taking the current vehicle now covers a vehicle chosen while the button was
			// disabled, when no change event reached it.
			manager_selected_target = vehicleManager.currentVehicle;
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600070C")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89F584", Offset = "0x89F584", VA = "0x89F584")]
	private void OnDisable()
	{
		if (vehicleManager != null)
		{
			vehicleManager.onVehicleChanged -= OnVehicleChanged;
		}
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600070D")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89F6DC", Offset = "0x89F6DC", VA = "0x89F6DC")]
	private void OnVehicleChanged(VehicleController newVehicle)
	{
		manager_selected_target = newVehicle;
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600070E")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89F788", Offset = "0x89F788", VA = "0x89F788")]
	public void Steel_Update(float value)
	{
		// Left and Right buttons both get the same combined steer value from the raycaster, so
		// SteerInput is called once per steering button with that one value.
		carInput.SteerInput(value);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x600070F")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89F844", Offset = "0x89F844", VA = "0x89F844")]
	public void Gas_Update(float value)
	{
		carInput.ThrottleInput(value);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000710")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89F900", Offset = "0x89F900", VA = "0x89F900")]
	public void Brake_Update(float value)
	{
		carInput.BrakeInput(value);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000711")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89F9BC", Offset = "0x89F9BC", VA = "0x89F9BC")]
	public void HandBrake_Update(float value)
	{
		carInput.HandBrakeInput(value);
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000712")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89FA78", Offset = "0x89FA78", VA = "0x89FA78")]
	public void ResetClick()
	{
		// Acts on the vehicle selected at click time, so after a vehicle change it respawns the
		// new one.
		SelectedCarInput().RespawnBehaviour();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000713")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89FD10", Offset = "0x89FD10", VA = "0x89FD10")]
	public void ToggleABS()
	{
		SelectedCarInput().ToggleABS();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000714")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89FDB8", Offset = "0x89FDB8", VA = "0x89FDB8")]
	public void ToggleTC()
	{
		SelectedCarInput().ToggleTC();
	}

	[Il2CppDummyDll.TokenAttribute(Token = "0x6000715")]
	[Il2CppDummyDll.AddressAttribute(RVA = "0x89FE60", Offset = "0x89FE60", VA = "0x89FE60")]
	public void ToggleESP()
	{
		SelectedCarInput().ToggleESP();
	}

	/// <summary>
	/// The car input of the vehicle the vehicle manager has selected.
	/// </summary>
	private AIM_CarInput SelectedCarInput()
	{
		// Fetched on every call rather than cached, so it follows manager_selected_target as it
		// changes.
		return manager_selected_target.GetComponent<AIM_CarInput>();
	}

	/// <summary>
	/// Kinds ending in _bg and Assist have no case in the switches here or in
	/// InGameButtonRaycaster.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x2000352")]
	public enum InGameButtonKind : int
	{
		[Il2CppDummyDll.TokenAttribute(Token = "0x40012F9")]
		Left = 0,
		[Il2CppDummyDll.TokenAttribute(Token = "0x40012FA")]
		Right = 1,
		[Il2CppDummyDll.TokenAttribute(Token = "0x40012FB")]
		Gas = 2,
		[Il2CppDummyDll.TokenAttribute(Token = "0x40012FC")]
		Brake = 3,
		[Il2CppDummyDll.TokenAttribute(Token = "0x40012FD")]
		HandBrake = 4,
		[Il2CppDummyDll.TokenAttribute(Token = "0x40012FE")]
		ResetButton = 5,
		[Il2CppDummyDll.TokenAttribute(Token = "0x40012FF")]
		Gas_bg = 6,
		[Il2CppDummyDll.TokenAttribute(Token = "0x4001300")]
		Brake_bg = 7,
		[Il2CppDummyDll.TokenAttribute(Token = "0x4001301")]
		Left_bg = 8,
		[Il2CppDummyDll.TokenAttribute(Token = "0x4001302")]
		Right_bg = 9,
		[Il2CppDummyDll.TokenAttribute(Token = "0x4001303")]
		Assist = 10,
	}
}
