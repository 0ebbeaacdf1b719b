/*
 * Passes each IAnalitycsEvents call straight to the shared Amplitude instance; the constructor
 * initializes that instance with the ID from Constants, so every call after construction reaches
 * an initialized client.
 */
using System.Collections.Generic;

public class AmplitudeAnalitycsController : IAnalitycsEvents
{
	public AmplitudeAnalitycsController()
	{
		this.amplitude = Amplitude.Instance;
		this.amplitude.init(Constants.GetAmplitudeID());
	}

	public void SetOnceUserProperty(string eventId, object value)
	{
		this.amplitude.setOnce(eventId, value);
	}

	public void SetUserProperty(string eventId, object value)
	{
		this.amplitude.setUserProperty(eventId, value);
	}

	public void SetUserProperties(Dictionary<string, object> userProperties)
	{
		this.amplitude.setUserProperties(userProperties);
	}

	public void LogRevenue(string productId, double price, string receipt, string receiptSignature, Dictionary<string, object> paramsEvents)
	{
		// Every revenue entry goes out with the fixed 1 and null arguments shown, whatever was
		// bought.
		this.amplitude.logRevenue(productId, 1, price, receipt, receiptSignature, null, paramsEvents);
	}

	public void LogEvent(string eventId, Dictionary<string, object> paramsEvents)
	{
		this.amplitude.logEvent(eventId, paramsEvents);
	}

	private Amplitude amplitude;
}
