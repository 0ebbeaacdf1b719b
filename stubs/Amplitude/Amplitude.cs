// Stand-in for the Amplitude analytics SDK (class Amplitude): the calls the game makes. Nothing is
// uploaded, as on a device without a network; each call is kept here in the order it came.
using System.Collections.Generic;

public class Amplitude
{
    public class Revenue
    {
        public string productId;
        public int quantity;
        public double price;
        public string receipt;
        public string receiptSignature;
        public string revenueType;
        public Dictionary<string, object> eventProperties;
    }

    private static Amplitude instance;

    /// <summary>The one client of the app.</summary>
    public static Amplitude Instance => instance ?? (instance = new Amplitude());

    public string apiKey { get; private set; }

    public void init(string apiKey)
    {
        this.apiKey = apiKey;
    }

    public readonly List<KeyValuePair<string, Dictionary<string, object>>> loggedEvents = new List<KeyValuePair<string, Dictionary<string, object>>>();
    public readonly List<Revenue> loggedRevenues = new List<Revenue>();
    public readonly Dictionary<string, object> userProperties = new Dictionary<string, object>();

    public void logEvent(string eventType, Dictionary<string, object> eventProperties)
    {
        loggedEvents.Add(new KeyValuePair<string, Dictionary<string, object>>(eventType, eventProperties));
    }

    public void logRevenue(string productId, int quantity, double price, string receipt, string receiptSignature, string revenueType, Dictionary<string, object> eventProperties)
    {
        loggedRevenues.Add(new Revenue { productId = productId, quantity = quantity, price = price, receipt = receipt, receiptSignature = receiptSignature, revenueType = revenueType, eventProperties = eventProperties });
    }

    public void setUserProperty(string property, object value)
    {
        userProperties[property] = value;
    }

    /// <summary>Sets the property only if it has no value yet.</summary>
    public void setOnce(string property, object value)
    {
        if (!userProperties.ContainsKey(property))
            userProperties[property] = value;
    }

    public void setUserProperties(Dictionary<string, object> properties)
    {
        foreach (KeyValuePair<string, object> pair in properties)
            userProperties[pair.Key] = pair.Value;
    }
}
