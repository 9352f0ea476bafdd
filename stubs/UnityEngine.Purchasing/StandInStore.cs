// Stand-in for Unity IAP's store controller: every purchase is declined; only a test can complete one.
using System;

namespace UnityEngine.Purchasing
{
    public class StandInStore : IStoreController
    {
        /// <summary>
        /// The store of the last UnityPurchasing.Initialize.
        /// </summary>
        static StandInStore current;

        readonly IStoreListener listener;

        internal StandInStore(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
            current = this;
        }

        public ProductCollection products { get; private set; }

        /// <summary>
        /// The payment is declined: the listener's OnPurchaseFailed is called at once.
        /// </summary>
        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            if (product == null)
            {
                Console.WriteLine("Stand-in store: no product \"" + productId + "\" to purchase");
                return;
            }

            Console.WriteLine("Stand-in store: payment for \"" + productId + "\" declined");
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        /// <summary>
        /// FOR TESTS ONLY: completes a purchase of the product in the last initialized store. The
        /// product gets a receipt and the listener's ProcessPurchase is called with it at once.
        /// </summary>
        public static void CompletePurchaseForTest(string productId)
        {
            if (current == null)
            {
                throw new InvalidOperationException("UnityPurchasing.Initialize has not been called");
            }

            Product product = current.products.WithID(productId);
            if (product == null)
            {
                throw new ArgumentException("No product \"" + productId + "\" in the store", "productId");
            }

            product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"\"}";
            current.listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }
}
