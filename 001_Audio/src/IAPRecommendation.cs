using System;

/// <summary>
/// A paid offer suggested to a player who is short of credits (one per economy recommendation row).
/// </summary>
[Serializable]
public class IAPRecommendation
{
	public int currencyNeeded;
	public IAPStoreItem pack;
}
