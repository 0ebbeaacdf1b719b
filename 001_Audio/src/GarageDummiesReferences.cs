using UnityEngine;

/// <summary>
/// Points of the garage scene that screens frame; the last one awoken is the instance.
/// </summary>
public class GarageDummiesReferences : MonoBehaviour
{
	public static GarageDummiesReferences instance;

	/// <summary>
	/// Where the bundle screen shows its prize car; its parent is the turntable.
	/// </summary>
	public Transform bundlePrizeView;

	private void Awake()
	{
		GarageDummiesReferences.instance = this;
	}

	public Transform GetBundleScreenState_BundlePrizeView()
	{
		return this.bundlePrizeView;
	}
}
