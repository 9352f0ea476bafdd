// Stand-in for Unity IAP (UnityEngine.Purchasing): the types the purchase code uses, over a store that answers unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public interface IAppleConfiguration
    {
        string appReceipt { get; }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; private set; }

        public ProductType type { get; private set; }
    }

    public class ProductMetadata
    {
        internal ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }

        public string localizedPriceString { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; private set; }

        public ProductMetadata metadata { get; private set; }

        /// <summary>
        /// Null until a purchase of the product completes.
        /// </summary>
        public string receipt { get; internal set; }

        public bool hasReceipt
        {
            get { return !string.IsNullOrEmpty(receipt); }
        }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] products)
        {
            all = products;
        }

        public Product[] all { get; private set; }

        /// <summary>
        /// Null when no product has this id.
        /// </summary>
        public Product WithID(string id)
        {
            foreach (Product product in all)
            {
                if (product.definition.id == id)
                {
                    return product;
                }
            }
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }

        /// <summary>
        /// Only IAppleConfiguration is asked for.
        /// </summary>
        public T Configure<T>()
        {
            return (T)(object)new AppleConfiguration();
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// The price every stand-in product shows.
        /// </summary>
        public const string LocalizedPrice = "$0.99";

        /// <summary>
        /// Calls listener.OnInitialized at once, with the configured products, none of them bought.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Product[] products = new Product[builder.products.Count];
            for (int i = 0; i < products.Length; i++)
            {
                products[i] = new Product(builder.products[i], new ProductMetadata(LocalizedPrice));
            }

            StandInStore store = new StandInStore(listener, new ProductCollection(products));
            listener.OnInitialized(store, new AppleExtensions());
        }
    }

    internal class AppleConfiguration : IAppleConfiguration
    {
        /// <summary>
        /// Nothing was bought, so there is no app receipt.
        /// </summary>
        public string appReceipt
        {
            get { return null; }
        }
    }

    internal class AppleExtensions : IExtensionProvider, IAppleExtensions
    {
        /// <summary>
        /// Only IAppleExtensions is asked for.
        /// </summary>
        public T GetExtension<T>()
        {
            return (T)(object)this;
        }

        /// <summary>
        /// The stand-in store never defers a purchase, so the listener is never called.
        /// </summary>
        public void RegisterPurchaseDeferredListener(Action<Product> callback)
        {
        }
    }
}
