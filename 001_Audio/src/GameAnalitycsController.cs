using System.Collections.Generic;
using GameAnalyticsSDK;

public class GameAnalitycsController : IAnalitycsEvents
{
	public void LogEvent(string eventId, Dictionary<string, object> paramsEvents)
	{
		if (paramsEvents != null)
		{
			GameAnalytics.NewDesignEvent(eventId, paramsEvents);
			return;
		}
		GameAnalytics.NewDesignEvent(eventId);
	}

	public void LogRevenue(string currency, string productId, double price, string receipt, string receiptSignature)
	{
		// The price is sent in cents and truncated, so 4.99 * 100 can become 498 because of
		// floating-point rounding.
		GameAnalytics.NewBusinessEventGooglePlay(currency, (int)(price * 100.0), ProductUtils.GetAndroidProductName(productId), productId, "CoreCircuit_Obsidian", receipt, receiptSignature);
	}

	public void LogRevenue(string productId, double price, string receipt, string receiptSignature, Dictionary<string, object> paramsEvents)
	{
		// Always reports USD and the item type "default", whatever the store currency is.
		GameAnalytics.NewBusinessEventGooglePlay("USD", (int)(price * 100.0), "default", productId, "CoreCircuit_Obsidian", receipt, receiptSignature);
	}
}
