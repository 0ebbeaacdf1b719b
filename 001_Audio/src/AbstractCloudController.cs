/// <summary>
/// Base for platform cloud backends. CloudManager passes itself in through Init.
/// </summary>
public abstract class AbstractCloudController : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Name of the save file this backend reads and writes.
	/// </summary>
	public string savedFileName; // 0x18
	protected CloudManager cloudManager; // 0x20
	/// <summary>
	/// Callback run once a save completes. It is set through SetActionAfterSave.
	/// </summary>
	protected System.Action actionAfterSave; // 0x28

	// RVA: 0x7E9F7C Offset: 0x7E9F7C VA: 0x7E9F7C Slot: 4
	public virtual void Init(CloudManager cloudManager)
	{
		this.cloudManager = cloudManager;
	}

	// RVA: 0x7E9FEC Offset: 0x7E9FEC VA: 0x7E9FEC
	public void SetActionAfterSave(System.Action actionAfterSave)
	{
		this.actionAfterSave = actionAfterSave;
	}

	/// <summary>
	/// The end of a save: its callback runs once if it saved, then CloudManager may start the next
	/// save.
	/// </summary>
	protected void FinishSave(bool saved = true)
	{
		System.Action action = actionAfterSave;
		actionAfterSave = null;
		if (saved) action?.Invoke();
		cloudManager.LaunchOnFinishSave();
	}

	// RVA: -1 Offset: -1
	public abstract void SaveGame(byte[] strCloudData, System.TimeSpan playedTime);

	// RVA: -1 Offset: -1
	public abstract void ReadData();

	// RVA: -1 Offset: -1
	public abstract string GetUserID();
}
