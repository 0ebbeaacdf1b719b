// Stand-in for the Unity IAP package (UnityEngine.Purchasing): the types the game's files name.
// There is no store here; nothing is bought through these types.
namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable = 0, NonConsumable = 1, Subscription = 2 }

    public class ProductMetadata { }

    /// <summary>Why a purchase failed. The game's files name no member of it.</summary>
    public enum PurchaseFailureReason { }

    public interface INativeStore
    {
        void RetrieveProducts(string json);
        void Purchase(string productJSON, string developerPayload);
        void FinishTransaction(string productJSON, string transactionId);
    }
}
