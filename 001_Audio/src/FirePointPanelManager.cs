using UnityEngine;

/// <summary>
/// The fire point panel, whose action some panels turn off when they push a back action.
/// </summary>
public class FirePointPanelManager : Singleton<FirePointPanelManager>
{
	public bool firePointActionEnabled = true;

	public void DisableFirePointActionInSomePanels()
	{
		firePointActionEnabled = false;
	}
}
