/// <summary>
/// A trigger point that belongs to a controller and has a position in the sequence.
/// </summary>
public class Checkpoint : UnityEngine.MonoBehaviour
{
	public CheckpointController controller; // 0x18
	/// <summary>
	/// This is the checkpoint's position within the controller's checkpoints array.
	/// </summary>
	public int order; // 0x20

	// RVA: 0x8A3370 Offset: 0x8A3370 VA: 0x8A3370
	private void Reset()
	{
		controller = GetComponentInParent<CheckpointController>();
		order = transform.GetSiblingIndex();
	}

	// RVA: 0x8A3420 Offset: 0x8A3420 VA: 0x8A3420
	private void Start() { }

	// RVA: 0x8A34B8 Offset: 0x8A34B8 VA: 0x8A34B8
	private void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.CompareTag("Player"))
		{
			controller.PassCheckpoint(order);
		}
	}
}
