using System;

/// <summary>
/// The game's configuration switches.
/// </summary>
[Serializable]
public class ConfigurationData
{
	public bool EnableChallengeSystem;
	public bool EnableIAP;
	public bool EnableSellCurrency;
	public bool EnableAds;
}
