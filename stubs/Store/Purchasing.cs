// Stand-in for the engine's in-app purchasing (namespace UnityEngine.Purchasing). No store can be
// reached here: the stand-in store knows the title, description, price and currency the host gives
// it for a product id, and it answers unpaid. A purchase is declined and no product has a receipt,
// unless a test's own call to StandInStore.Approve has approved that product.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    /// <summary>The stand-in store's side: what it knows of each product and what a test approved.</summary>
    public static class StandInStore
    {
        internal static readonly Dictionary<string, ProductMetadata> catalog = new Dictionary<string, ProductMetadata>();
        internal static readonly HashSet<string> approved = new HashSet<string>();

        public static void SetProduct(string id, string title, string description, decimal price, string currency)
            => catalog[id] = new ProductMetadata { localizedTitle = title, localizedDescription = description, localizedPrice = price, isoCurrencyCode = currency };

        /// <summary>Only a test calls this: the store approves that product's purchase.</summary>
        public static void Approve(string id) => approved.Add(id);

        public static void Reset() { catalog.Clear(); approved.Clear(); }
    }

    public class ProductMetadata
    {
        public string localizedTitle = "", localizedDescription = "", isoCurrencyCode = "";
        public decimal localizedPrice;
    }

    public class ProductDefinition
    {
        public string id { get; }
        public ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public Product(ProductDefinition definition) { this.definition = definition; }
        public ProductMetadata metadata => StandInStore.catalog.TryGetValue(definition.id, out var m) ? m : new ProductMetadata();
        /// <summary>
        /// availableToPurchase is fixed at true in this stub. In Unity it comes from the store's
        /// answer for the product.
        /// </summary>
        public bool availableToPurchase => true;
        public bool hasReceipt => StandInStore.approved.Contains(definition.id);
        public string transactionID => hasReceipt ? "standin-" + definition.id : null;
    }

    public class ProductCollection
    {
        readonly List<Product> all;
        internal ProductCollection(IEnumerable<Product> products) { all = products.ToList(); }
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public interface IPurchasingModule { }
    public interface IStoreExtension { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
        /// <summary>
        /// The product type is ignored here and every definition holds only the id. Unity's builder
        /// keeps the type in the product definition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products.Select(d => new Product(d)));
            // OnInitialized runs before Initialize returns, and OnInitializeFailed is never
            // called. In Unity, initialization finishes later, once the store has answered.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }
            public Store(IStoreListener listener, IEnumerable<Product> all) { this.listener = listener; products = new ProductCollection(all); }

            public void InitiatePurchase(Product product)
            {
                // The listener hears the outcome before InitiatePurchase returns, unlike Unity,
                // where the store reports it later.
                if (product.hasReceipt) listener.ProcessPurchase(new PurchaseEventArgs(product));
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default;

            public void RestoreTransactions(Action<bool> callback)
            {
                foreach (var id in StandInStore.approved.ToList())
                {
                    var p = products.WithID(id);
                    if (p != null) listener.ProcessPurchase(new PurchaseEventArgs(p));
                }
                callback(true);
            }
        }
    }
}
