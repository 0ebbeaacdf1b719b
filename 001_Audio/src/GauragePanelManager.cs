using UnityEngine;

/// <summary>
/// The garage panel, whose action some panels turn off when they push a back action.
/// </summary>
public class GauragePanelManager : Singleton<GauragePanelManager>
{
	public bool isOpenMissionMode;

	public bool gauragePanelActionEnabled = true;

	public void DisableGauragePanelActionInSomePanels()
	{
		gauragePanelActionEnabled = false;
	}
}
