/// <summary>
/// Panel that shows either the advanced-save conflict text or the new-user text.
/// </summary>
public class CloudConflictPanel : Panel
{
	public UnityEngine.UI.Text lbContent; // 0x40
	/// <summary>
	/// These are localization keys, not display text.
	/// </summary>
	private const string CONFLICT_TEXT_LOCALIZATION = "str_cloud_advanced_game_detected";
	private const string USERCHANGED_TEXT_LOCALIZATION = "str_cloud_new_user";

	// RVA: 0x8A3DB8 Offset: 0x8A3DB8 VA: 0x8A3DB8
	public void Show(bool userChangedDetected, bool doInputTransition = true)
	{
		lbContent.text = LocalizationManager.instance.GetLocalizedText(userChangedDetected ? USERCHANGED_TEXT_LOCALIZATION : CONFLICT_TEXT_LOCALIZATION);
		base.Show(doInputTransition);
	}

	// RVA: 0x8A3ED4 Offset: 0x8A3ED4 VA: 0x8A3ED4
	public void DoButtonAction()
	{
		CloudManager.instance.ApplyCloudDataButton();
		Hide();
	}

	// RVA: 0x8A3FFC Offset: 0x8A3FFC VA: 0x8A3FFC
	public CloudConflictPanel() { }
}
