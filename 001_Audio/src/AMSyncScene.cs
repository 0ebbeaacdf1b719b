using UnityEngine;

/// <summary>
/// The object of a sync scene that is set up once the scene has loaded.
/// </summary>
public class AMSyncScene : MonoBehaviour
{
	public bool initialized { get; private set; }

	public void Init()
	{
		initialized = true;
	}
}
