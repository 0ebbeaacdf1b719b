/*
 * Sends design events and Google Play business events to the GameAnalytics SDK.
 */
using System.Collections.Generic;
using GameAnalyticsSDK;

public class GameAnalitycsController : IAnalitycsEvents
{
	public void LogEvent(string eventId, Dictionary<string, object> paramsEvents)
	{
		// A null dictionary selects the overload that sends no custom fields.
		if (paramsEvents != null)
		{
			GameAnalytics.NewDesignEvent(eventId, paramsEvents);
			return;
		}
		GameAnalytics.NewDesignEvent(eventId);
	}

	public void LogRevenue(string currency, string productId, double price, string receipt, string receiptSignature)
	{
		// The price is sent in whole cents, rounded: 4.99 becomes 499 and 0.995 becomes 100.
		GameAnalytics.NewBusinessEventGooglePlay(currency, (int)System.Math.Round(price * 100.0), ProductUtils.GetAndroidProductName(productId), productId, "CoreCircuit_Obsidian", receipt, receiptSignature);
	}

	public void LogRevenue(string productId, double price, string receipt, string receiptSignature, Dictionary<string, object> paramsEvents)
	{
		// This overload ignores paramsEvents and always reports USD with the item name "default".
		GameAnalytics.NewBusinessEventGooglePlay("USD", (int)System.Math.Round(price * 100.0), "default", productId, "CoreCircuit_Obsidian", receipt, receiptSignature);
	}
}
