// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK.GameAnalytics): the calls the game makes.
// Nothing is uploaded, as on a device without a network; each event is kept here in the order it came.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public class BusinessEvent
        {
            public string currency;
            public int amount;
            public string itemType;
            public string itemId;
            public string cartType;
            public string receipt;
            public string signature;
        }

        public static readonly List<KeyValuePair<string, Dictionary<string, object>>> DesignEvents = new List<KeyValuePair<string, Dictionary<string, object>>>();
        public static readonly List<BusinessEvent> BusinessEvents = new List<BusinessEvent>();

        public static void NewDesignEvent(string eventName)
        {
            NewDesignEvent(eventName, null);
        }

        public static void NewDesignEvent(string eventName, Dictionary<string, object> fields)
        {
            DesignEvents.Add(new KeyValuePair<string, Dictionary<string, object>>(eventName, fields));
        }

        /// <summary>amount is in cents of currency.</summary>
        public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
        {
            BusinessEvents.Add(new BusinessEvent { currency = currency, amount = amount, itemType = itemType, itemId = itemId, cartType = cartType, receipt = receipt, signature = signature });
        }
    }
}
