using UnityEngine;

/// <summary>
/// The garage panel, whose action some panels turn off when they push a back action.
/// </summary>
public class GaragePanelManager : Singleton<GaragePanelManager>
{
	public bool isOpenMissionMode;

	public bool gauragePanelActionEnabled = true;

	public void DisableGaragePanelActionInSomePanels()
	{
		gauragePanelActionEnabled = false;
	}
}
