using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200008D RID: 141
[Token(Token = "0x200008D")]
public class AIM_SimpleDashboard : MonoBehaviour
{
	// Token: 0x04000457 RID: 1111
	[Token(Token = "0x4000457")]
	[FieldOffset(Offset = "0x18")]
	public Text kmh;

	// Token: 0x04000458 RID: 1112
	[Token(Token = "0x4000458")]
	[FieldOffset(Offset = "0x20")]
	public EVP.VehicleController _vc;

	// Token: 0x04000459 RID: 1113
	[Token(Token = "0x4000459")]
	[FieldOffset(Offset = "0x28")]
	private EVP.VehicleManager vehicleManager;

	// Token: 0x0400045A RID: 1114
	[Token(Token = "0x400045A")]
	[FieldOffset(Offset = "0x30")]
	private EVP.VehicleController manager_selected_target;

	// Token: 0x0400045B RID: 1115
	[Token(Token = "0x400045B")]
	[FieldOffset(Offset = "0x38")]
	private int value;

	// Token: 0x060003C5 RID: 965
	[Token(Token = "0x60003C5")]
	[Address(RVA = "0x7E6618", Offset = "0x7E6618", VA = "0x7E6618")]
	private void Update()
	{
		if (_vc != null)
		{
			value = Mathf.RoundToInt(BrireVio.Utils.Conversor.FromMSToKmH(_vc.speed));
			kmh.text = value.ToString();
		}
	}

	// Token: 0x060003C6 RID: 966
	[Token(Token = "0x60003C6")]
	[Address(RVA = "0x7E6704", Offset = "0x7E6704", VA = "0x7E6704")]
	private void OnEnable()
	{
		vehicleManager = FindObjectOfType<EVP.VehicleManager>();
		if (vehicleManager != null)
		{
			vehicleManager.onVehicleChanged += OnVehicleChanged;
			OnVehicleChanged(vehicleManager.currentVehicle);
		}
	}

	// Token: 0x060003C7 RID: 967
	[Token(Token = "0x60003C7")]
	[Address(RVA = "0x7E68E8", Offset = "0x7E68E8", VA = "0x7E68E8")]
	private void OnDisable()
	{
		if (vehicleManager != null)
		{
			vehicleManager.onVehicleChanged -= OnVehicleChanged;
		}
	}

	// Token: 0x060003C8 RID: 968
	[Token(Token = "0x60003C8")]
	[Address(RVA = "0x7E6A40", Offset = "0x7E6A40", VA = "0x7E6A40")]
	private void OnVehicleChanged(EVP.VehicleController newVehicle)
	{
		manager_selected_target = newVehicle;
		if (newVehicle != null)
		{
			_vc = newVehicle;
		}
	}
}
