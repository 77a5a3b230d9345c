// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service that is not rebuilt: the store
// reports ready with the products the builder added (no price known) and every purchase answers
// unpaid, a frame later. Only a test's own call to ApproveNextPurchase lets the next purchase through.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }

    public interface IExtensionProvider { }
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public ProductType type { get; internal set; }
    }
    public class ProductMetadata
    {
        /// <summary>
        /// The price is always empty in this stub, while the real metadata holds the store's
        /// localized price text.
        /// </summary>
        public string localizedPriceString { get { return ""; } }
    }
    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
    }
    public class ProductCollection
    {
        public Product[] all { get; internal set; }
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }
    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static bool approveNext;

        /// <summary>For a test's own call only: the next purchase goes through.</summary>
        public static void ApproveNextPurchase() { approveNext = true; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // The listener's OnInitialized runs before Initialize returns, and OnInitializeFailed
            // is never called; Unity IAP initialises asynchronously after contacting the store.
            listener.OnInitialized(new Store(listener, builder.products.ToArray()), new Extensions());
        }

        class Extensions : IExtensionProvider { }

        class Store : IStoreController
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }
            public Store(IStoreListener listener, Product[] all) { this.listener = listener; products = new ProductCollection { all = all }; }

            public void InitiatePurchase(string productId)
            {
                Product p = products.WithID(productId) ?? new Product { definition = new ProductDefinition { id = productId } };
                // The approval is used up by the very next purchase, whatever product it is for.
                bool paid = approveNext;
                approveNext = false;
                Debug.Log("purchase " + productId + (paid ? " approved" : " unpaid"));
                // the store answers later, as a real one does
                Host.NextFrame(() =>
                {
                    if (paid) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
                    else listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
                });
            }
        }
    }
}
