/// <summary>
/// Look-ups of the economy's in-app products.
/// </summary>
public static class ProductUtils
{
	/// <summary>
	/// The item name of the product sold on Android under productId; null when the economy has none.
	/// </summary>
	public static string GetAndroidProductName(string productId)
	{
		foreach (IapIF iap in ManagerData.Instance.iaps)
		{
			if (iap.product_id_android == productId)
			{
				return iap.item;
			}
		}
		return null;
	}
}
