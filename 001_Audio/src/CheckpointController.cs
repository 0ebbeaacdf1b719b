/// <summary>
/// Tracks how far the player has got through an ordered set of checkpoints.
/// </summary>
public class CheckpointController : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Checkpoints are passed in array order, and each one's order value is meant to match its
	/// index here.
	/// </summary>
	public Checkpoint[] checkpoints; // 0x18
	/// <summary>
	/// Index into checkpoints of the checkpoint currently reached.
	/// </summary>
	private int currentIndex; // 0x20

	// RVA: 0x8A361C Offset: 0x8A361C VA: 0x8A361C
	private void Reset() { }

	// RVA: 0x8A3674 Offset: 0x8A3674 VA: 0x8A3674
	private void Awake() { }

	// RVA: 0x8A3714 Offset: 0x8A3714 VA: 0x8A3714
	private void Init(int index) { }

	// RVA: 0x8A38A0 Offset: 0x8A38A0 VA: 0x8A38A0
	private void OnEnable() { }

	// RVA: 0x8A39C4 Offset: 0x8A39C4 VA: 0x8A39C4
	private void OnDisable() { }

	// RVA: 0x8A3B2C Offset: 0x8A3B2C VA: 0x8A3B2C
	private void OnGaragePaintTriggered() { }

	// RVA: 0x8A37DC Offset: 0x8A37DC VA: 0x8A37DC
	private void OnGaragePaintExit(CheckpointTemp dataTemp) { }

	// RVA: 0x8A34EC Offset: 0x8A34EC VA: 0x8A34EC
	public void PassCheckpoint(int index) { }
}
