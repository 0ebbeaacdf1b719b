/// <summary>
/// Singleton that coordinates cloud login, conflict checks, saving and deleting through one
/// AbstractCloudController.
/// </summary>
public class CloudManager : Singleton<CloudManager>
{
	private AbstractCloudController cloudController; // 0x18
	/// <summary>
	/// Static event, shared by every instance.
	/// </summary>
	public static System.Action UserCloudChecked; // 0x0
	public bool readCloud; // 0x20
	public bool canSave; // 0x21
	/// <summary>
	/// saving, needReSave and canSave together control whether a save starts now or is repeated
	/// later.
	/// </summary>
	public bool saving; // 0x22
	public bool needReSave; // 0x23
	/// <summary>
	/// Set when the cloud data belongs to a different user than localPlayerID.
	/// </summary>
	public bool userConflict; // 0x24
	public bool needDeleteFile; // 0x25
	public string localPlayerID; // 0x28
	public static string CLOUD_TOKEN_ID_KEY; // 0x8
	/// <summary>
	/// Cloud data held back until the user picks the cloud version on the conflict panel.
	/// </summary>
	private CloudCustomData cloudGameIfResolveWithCloud; // 0x30
	public CloudCustomData currentData; // 0x38

	// RVA: 0x8A4318 Offset: 0x8A4318 VA: 0x8A4318
	private void Start() { }

	// RVA: 0x8A431C Offset: 0x8A431C VA: 0x8A431C
	public void Init() { }

	// RVA: 0x8A4320 Offset: 0x8A4320 VA: 0x8A4320
	private void OnSocialLogged() { }

	// RVA: 0x8A4570 Offset: 0x8A4570 VA: 0x8A4570
	private void OnInternetStateChanged(bool conected) { }

	// RVA: 0x8A4324 Offset: 0x8A4324 VA: 0x8A4324
	private void CheckUserID() { }

	// RVA: 0x8A4608 Offset: 0x8A4608 VA: 0x8A4608
	private void SaveData(byte[] strCloudData, System.Action actionAfterSave) { }

	// RVA: 0x8A460C Offset: 0x8A460C VA: 0x8A460C
	private void CheckDataConflict(CloudCustomData cloudData) { }

	// RVA: 0x8A4960 Offset: 0x8A4960 VA: 0x8A4960
	private System.Collections.IEnumerator TryAgainShowPopup(bool userconflict) { return null; }

	// RVA: 0x8A4868 Offset: 0x8A4868 VA: 0x8A4868
	private void ShowConflictPanel(bool userConflict) { }

	// RVA: 0x8A4A28 Offset: 0x8A4A28 VA: 0x8A4A28
	public void LaunchOnSave(System.Action actionAfterSave = null) { }

	// RVA: 0x8A4BE4 Offset: 0x8A4BE4 VA: 0x8A4BE4
	private void ReloadGame() { }

	// RVA: 0x8A4C34 Offset: 0x8A4C34 VA: 0x8A4C34
	public void LaunchOnFinishSave() { }

	// RVA: 0x8A4C48 Offset: 0x8A4C48 VA: 0x8A4C48
	public void LoadData() { }

	// RVA: 0x8A4C4C Offset: 0x8A4C4C VA: 0x8A4C4C
	public void CheckCloudData(byte[] strLoadedData, bool userConflict) { }

	// RVA: 0x8A3F30 Offset: 0x8A3F30 VA: 0x8A3F30
	public void ApplyCloudDataButton() { }

	// RVA: 0x8A4E64 Offset: 0x8A4E64 VA: 0x8A4E64
	public void DeleteCloud() { }

	// RVA: 0x8A4FF4 Offset: 0x8A4FF4 VA: 0x8A4FF4
	public void ResetUserConflictNoGame() { }

	// RVA: 0x8A50BC Offset: 0x8A50BC VA: 0x8A50BC
	static CloudManager() { }

	/// <summary>
	/// The two reasons the conflict panel can be shown.
	/// </summary>
	private enum CloudConflictType
	{
		user_changed = 0,
		old_savegame = 1,
	}
}
