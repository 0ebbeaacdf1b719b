// Stand-in for a subscription check of the purchasing package: there is no store here, so the player
// holds no subscription.
namespace UnityEngine.Purchasing
{
    public class SubscriptionManager
    {
        public static bool IsPremium(bool checkOnline) => false;
    }
}
