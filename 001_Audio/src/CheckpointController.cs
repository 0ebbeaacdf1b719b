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
	/// <summary>
	/// Raised with the index of each checkpoint passed in order.
	/// </summary>
	public System.Action<int> CheckpointPassed;

	// RVA: 0x8A361C Offset: 0x8A361C VA: 0x8A361C
	private void Reset()
	{
		checkpoints = GetComponentsInChildren<Checkpoint>(true);
		for (int i = 0; i < checkpoints.Length; i++)
		{
			checkpoints[i].controller = this;
			checkpoints[i].order = i;
		}
	}

	// RVA: 0x8A3674 Offset: 0x8A3674 VA: 0x8A3674
	private void Awake()
	{
		Init(0);
	}

	// RVA: 0x8A3714 Offset: 0x8A3714 VA: 0x8A3714
	public void Init(int index)
	{
		currentIndex = index;
	}

	// RVA: 0x8A38A0 Offset: 0x8A38A0 VA: 0x8A38A0
	private void OnEnable()
	{
		ActionPhaseLogic.instance.GaragePaintTriggered += OnGaragePaintTriggered;
		ActionPhaseLogic.instance.GaragePaintExit += OnGaragePaintExit;
	}

	// RVA: 0x8A39C4 Offset: 0x8A39C4 VA: 0x8A39C4
	private void OnDisable()
	{
		ActionPhaseLogic.instance.GaragePaintTriggered -= OnGaragePaintTriggered;
		ActionPhaseLogic.instance.GaragePaintExit -= OnGaragePaintExit;
	}

	// RVA: 0x8A3B2C Offset: 0x8A3B2C VA: 0x8A3B2C
	/// <summary>
	/// The index is kept on its own object while the paint garage runs.
	/// </summary>
	private void OnGaragePaintTriggered()
	{
		new UnityEngine.GameObject("CheckpointTemp").AddComponent<CheckpointTemp>().Init(currentIndex);
	}

	// RVA: 0x8A37DC Offset: 0x8A37DC VA: 0x8A37DC
	private void OnGaragePaintExit(CheckpointTemp dataTemp)
	{
		if (dataTemp != null)
		{
			Init(dataTemp.checkpointIndex);
			Destroy(dataTemp.gameObject);
		}
	}

	// RVA: 0x8A34EC Offset: 0x8A34EC VA: 0x8A34EC
	/// <summary>
	/// Only the checkpoint expected next advances the course; any other is ignored.
	/// </summary>
	public void PassCheckpoint(int index)
	{
		if (index == currentIndex)
		{
			currentIndex++;
			if (CheckpointPassed != null)
			{
				CheckpointPassed(index);
			}
		}
	}
}
