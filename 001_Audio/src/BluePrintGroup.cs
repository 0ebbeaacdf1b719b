using UnityEngine;

/// <summary>
/// Blueprint container that uses Start and OnDestroy.
/// </summary>
public class BluePrintGroup : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnDestroy()
	{
	}
}
