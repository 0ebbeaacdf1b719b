// Stand-in for the Unity IAP package (UnityEngine.Purchasing): the types the game's files name and
// what the purchase manager calls. The store answers as an unpaid device without a network: it
// knows the products it was given but reports no store data, every purchase fails and every
// restore answers false, unless a test's own call marks a product paid.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable = 0, NonConsumable = 1, Subscription = 2 }

    /// <summary>The store's data on a product (price text, price, currency).</summary>
    public class ProductMetadata
    {
        public string localizedPriceString;
        public decimal localizedPrice;
        public string isoCurrencyCode;
    }

    /// <summary>Why a purchase failed.</summary>
    public enum PurchaseFailureReason { PurchasingUnavailable }

    public interface INativeStore
    {
        void RetrieveProducts(string json);
        void Purchase(string productJSON, string developerPayload);
        void FinishTransaction(string productJSON, string transactionId);
    }

    public class Product
    {
        public string id;
        public ProductType type;
        /// <summary>Null while the store has given no data on the product.</summary>
        public ProductMetadata metadata;
        /// <summary>The last purchase's receipt: JSON with Store, TransactionID and Payload.</summary>
        public string receipt;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id) => all.Find(product => product.id == id);
    }

    /// <summary>The products to register with the store.</summary>
    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance() => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { id = id, type = type });
            return this;
        }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void ProcessPurchase(Product product);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
        /// <summary>Re-delivers the paid non-consumables, then answers whether anything was paid.</summary>
        void RestoreTransactions(Action<bool> callback);
    }

    public static class UnityPurchasing
    {
        private static readonly HashSet<string> paid = new HashSet<string>();
        private static int transactions;

        /// <summary>Connects the listener with the products; a new connection starts unpaid.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            paid.Clear();
            Store store = new Store { listener = listener, products = builder.products };
            listener.OnInitialized(store, store);
        }

        /// <summary>A test's own call: the store takes the payment for this product from now on.</summary>
        public static void MarkPaid(string productId) => paid.Add(productId);

        private class Store : IStoreController, IExtensionProvider
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (product != null && paid.Contains(productId)) Deliver(product);
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                foreach (Product product in products.all)
                    if (product.type == ProductType.NonConsumable && paid.Contains(product.id)) Deliver(product);
                callback(paid.Count > 0);
            }

            private void Deliver(Product product)
            {
                string payload = JsonConvert.SerializeObject(new { json = JsonConvert.SerializeObject(new { productId = product.id, orderId = "order." + ++transactions }), signature = "" });
                product.receipt = JsonConvert.SerializeObject(new { Store = "GooglePlay", TransactionID = "transaction." + transactions, Payload = payload });
                listener.ProcessPurchase(product);
            }
        }
    }
}
