using System.Collections.Generic;

public class ManagerBundlesData : Singleton<ManagerBundlesData>
{
	/// <summary>
	/// The field name is spelled this way; renaming it can drop values Unity has already
	/// serialized.
	/// </summary>
	public List<BundlesInfo> bunldesInfoList;

	public override void Awake()
	{
	}

	public BundlesInfo GetBundleInfo(BundleID bundleID)
	{
		return null;
	}

	/// <summary>
	/// The return value reports whether the purchase went through.
	/// </summary>
	public bool PurchaseBundle(BundleID bunldeToPurchase)
	{
		return false;
	}

	public int GetNumOfBundlesOwned()
	{
		return 0;
	}
}
