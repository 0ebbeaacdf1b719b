/// <summary>
/// Carries a checkpoint index while the garage paint flow runs, so OnGaragePaintExit can restore
/// progress from it.
/// </summary>
public class CheckpointTemp : UnityEngine.MonoBehaviour
{
	public int checkpointIndex; // 0x18

	// RVA: 0x8A3BF4 Offset: 0x8A3BF4 VA: 0x8A3BF4
	public void Init(int checkpointIndex)
	{
		this.checkpointIndex = checkpointIndex;
	}
}
