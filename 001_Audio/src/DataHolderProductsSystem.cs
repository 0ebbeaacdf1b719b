using System;

/// <summary>
/// Announces changes to what the player owns: the unlocked set and the starter pack purchase.
/// </summary>
public static class DataHolderProductsSystem
{
	public static Action OnUnlockedUpdated;

	public static Action OnStarterPackPurchased;

	public static void UpdateUnlocked()
	{
		OnUnlockedUpdated?.Invoke();
	}

	public static void NotifyStarterPackPurchased()
	{
		OnStarterPackPurchased?.Invoke();
	}
}
