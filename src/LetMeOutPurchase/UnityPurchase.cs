/*
 * Wraps Unity IAP for the game, using one component as the store listener. InitIap registers the
 * products and starts asynchronous initialization. OnInitialized then stores the controller, hooks
 * Apple deferred purchases, sets IsInit and fires the init callback. OnPurchaseClicked starts a
 * purchase, and the store answers through ProcessPurchase or OnPurchaseFailed, which report to the
 * single IAPCallBack. Both callbacks should be set before InitIap, since the store reads them only
 * when it calls back. The subscription helpers read receipts: the Google one by unwrapping nested
 * JSON, the Apple one by checking the expiration date.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

namespace LetMeOutPurchase
{
    public class UnityPurchase : MonoBehaviour, IStoreListener
    {

        /// <summary>
        /// One product to register: a store id and its consumable, non-consumable or subscription
        /// type.
        /// </summary>
        public struct IapUnit
        {
            public string ids;
            public ProductType type;
        }

        /// <summary>
        /// Purchase outcomes: cancel for any store failure reason, ok after a receipt validates,
        /// and validPurchaseError when validation throws IAPSecurityException.
        /// </summary>
        public enum eIapResult
        {
            cancel,
            ok, 
            validPurchaseError,
        }

        public delegate void IAPCallBack(eIapResult result, Product product); 

        public delegate void InitCallback(bool success); 

        /// <summary>
        /// Stays null until OnInitialized. IsSubscriptionActive uses it without a check, so it
        /// needs initialization to have finished.
        /// </summary>
        IStoreController controller;
        IExtensionProvider extensions;
        IAPCallBack iapCallBack;
        InitCallback initCallback;
        string subscriptionId;

        /// <summary>
        /// Set only in OnInitialized, so a failed initialization leaves it false and allows InitIap
        /// to run again.
        /// </summary>
        bool unityPurchaseInit = false;

        public bool IsInit
        {
            get { return unityPurchaseInit; } 
        }


        IAppleExtensions m_AppleExtensions;

        /// <summary>
        /// Replaces any earlier callback, so only one listener gets purchase results.
        /// </summary>
        public void SetIapResult(IAPCallBack iap)
        {
            iapCallBack = iap;
        }

        public void SetInitCallback(InitCallback callback)
        {
            initCallback = callback;
        }

        /// <summary>
        /// The PlayerPrefs key that holds the most recent subscription receipt; each new one
        /// overwrites it.
        /// </summary>
        string SUBSCRIPTION_SAVE_STR = "ios_Receipt_subscribe";

        void Start()
        {

        }

        public void InitIap(List<IapUnit> iapList)
        {
            Debug.Log("dorvivan InitIap Begin!");

            // Only a completed initialization blocks a repeat. A call made while initialization is
            // still pending starts it again.
            if (unityPurchaseInit)
            {
                Debug.Log("dorvivan InitIap Already!");
                return;
            }

            // 步骤1：创建builer
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // 步骤2：添加要销售的商品(商品类型：消耗型/非消耗型/订阅型),以及各平台对商品的ID
            foreach (var iapUnit in iapList) 
            {
                Debug.Log("iap unit " + iapUnit.ids);
                builder.AddProduct(iapUnit.ids, iapUnit.type);   
            }
            // 步骤3：初始化UnityPurchase
            UnityPurchasing.Initialize(this, builder);
        }

        #region implementation of IStoreListener
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            this.controller = controller; 
            this.extensions = extensions;

            Debug.Log("Unity purchase successfully initialized!");

            // 在您的 OnInitialized 方法中，进行延迟购买回调的注册，将其 Product 的容错回调返回
            m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
            // Deferred purchases are only logged by OnDeferred; no result is sent to iapCallBack
            // for them.
            m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);

            // The flag is set before the callback runs, so the callback already sees IsInit as
            // true.
            unityPurchaseInit = true;

            if (initCallback != null)
            {
                initCallback(true); 
            }
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("Unity purchase failed to initialize!");

            // The caller hears of the failure before the reason is logged, and IsInit stays false.
            if (initCallback != null)
            {
                initCallback(false); 
            }

            switch (error)
            {
                case InitializationFailureReason.AppNotKnown:
                    Debug.LogError("dorvivan Is your App correctly uploaded on the relevant publisher console?");
                    break;
                case InitializationFailureReason.PurchasingUnavailable:
                    // Ask the user if billing is disabled in device settings.
                    Debug.Log("dorvivan Billing disabled!");
                    break;
                case InitializationFailureReason.NoProductsAvailable:
                    // Developer configuration error; check product metadata.
                    Debug.Log("dorvivan No products available for purchase!");
                    break;
            }
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {

            // Completing here tells Unity IAP the transaction is finished, so a purchase arriving
            // before initialization gets no game callback.
            if (!unityPurchaseInit) return PurchaseProcessingResult.Complete;

            Debug.Log("dorvivan Purchase OK: " + e.purchasedProduct.definition.id);
            Debug.Log("dorvivan Receipt: " + e.purchasedProduct.receipt);
            if (e.purchasedProduct.definition.type == ProductType.Subscription)
            {
                // The subscription receipt is saved before validation, so it is kept even if
                // validation later fails.
                PlayerPrefs.SetString(SUBSCRIPTION_SAVE_STR, e.purchasedProduct.receipt);
                PlayerPrefs.Save();
            }

            // Only an IAPSecurityException from Validate turns this to false.
            bool validPurchase = true; // Presume valid for platforms with no R.V.

            // The validator checks receipts against the Google Play and Apple tangle data and the
            // app's bundle identifier.
            var validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                AppleTangle.Data(), Application.identifier);
            try {

                var result = validator.Validate(e.purchasedProduct.receipt);


                Debug.Log("Receipt is valid. Contents:");
                foreach (IPurchaseReceipt productReceipt in result) {
                    Debug.Log(productReceipt.productID);
                    Debug.Log(productReceipt.purchaseDate);
                    Debug.Log(productReceipt.transactionID);

                }
            } catch (IAPSecurityException) {
                validPurchase = false; 
            }

            // With no callback set, the purchase is still completed, just without notifying
            // anyone.
            if (iapCallBack != null)
            {
                if (validPurchase)
                {
                    iapCallBack(eIapResult.ok, e.purchasedProduct);
                }
                else
                {
                    iapCallBack(eIapResult.validPurchaseError, e.purchasedProduct);
                    // Both outcomes return Complete, so an invalid receipt is also marked as
                    // finished and not redelivered.
                    return PurchaseProcessingResult.Complete; 
                }
            }

            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
        {
            Debug.Log("Purchase fail reason : " + r.ToString());
            if (iapCallBack != null)
            {
                // Every failure reason, including a user cancel, is reported as eIapResult.cancel.
                iapCallBack(eIapResult.cancel, item);
            }
        }


        //Our Function
        public void OnPurchaseClicked(string productId)
        {
            Debug.Log("dorvivan OnPurchaseClicked  productID : " + productId);

            // Purchases are ignored before initialization or with an empty id.
            if (string.IsNullOrEmpty(productId) || !unityPurchaseInit)
            {
                Debug.Log("unity purchase is not ready");
                return;
            }

            if (controller == null) return;

            // An id the catalog does not know falls back to the first product. For example, an
            // unknown "x" with a catalog of [a, b] buys a. With an empty catalog the unknown id is
            // passed on unchanged.
            if (null == controller.products.WithID(productId))
            {
                Product[] products = controller.products.all;
                if (products.Length > 0)
                {
                    productId = (products[0]).definition.id;
                }
            }
            controller.InitiatePurchase(productId);
        }




        void OnDeferred(Product item)
        {
            Debug.Log("Purchase deferred: " + item.definition.id);
        }

        public string GetIosPurchase()
        {
            // A fresh configuration builder is made on each call to read the Apple app receipt,
            // apart from the stored controller.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            string receipt = builder.Configure<IAppleConfiguration>().appReceipt; //Can only be used on ios
            return receipt;
        }

        /// <summary>
        /// Google,订阅是否在续费周期 
        /// </summary>
        /// <returns></returns>
		public bool IsSubscriptionActive()
		{
			bool isActive = false;
			// Every product is checked, not just subscriptions. The first one with a receipt whose
			// autoRenewing text is exactly "true" ends the loop.
			foreach (var product in controller.products.all) 
			{
				// Parsing happens before the hasReceipt check, so a product with no receipt goes
				// through the parser's catch path and is then skipped.
				var googleReceipt = new GooglePurchaseData(product.receipt);
				if(product.hasReceipt)
				{
					Debug.Log("autoRenewing: " +  googleReceipt.json.autoRenewing);
					if(googleReceipt.json.autoRenewing == "true")
					{
						isActive = true;
						break;
					}
					else
					{
						Debug.Log(googleReceipt.json.orderId);
						Debug.Log(googleReceipt.json.packageName);
						Debug.Log(googleReceipt.json.productId);
						Debug.Log(googleReceipt.json.purchaseTime);
						Debug.Log(googleReceipt.json.purchaseState);
						Debug.Log(googleReceipt.json.purchaseToken);
					}
				}
			}

			return isActive;
        }

        /// <summary>
        /// 苹果，订阅是否在续费周期 
        /// </summary>
        /// <returns></returns>
        public bool IsSubActive(AppleInAppPurchaseReceipt e)
        {
            // Compares against the current time in UTC. An expiration equal to now counts as
            // inactive, and yesterday's date returns false.
            if (e.subscriptionExpirationDate > DateTime.Now.ToUniversalTime())
            {
                return true; 
            }
            return false;
        }

        /// <summary>
        /// A Google receipt is nested JSON: an outer object whose Payload string holds JSON with
        /// json and signature fields, and that json string is the purchase record. Three FromJson
        /// passes unwrap it.
        /// </summary>
        private class GooglePurchaseData
        {
            [Serializable]
            private struct GooglePurchasePayload
            {
                public string json;
                public string signature;
            }

            [Serializable]
            private struct GooglePurchaseReceipt
            {
                public string Payload;
            }

            // Json

            [Serializable]
            public struct GooglePurchaseJson
            {
                public string autoRenewing;
                public string orderId;
                public string packageName;
                public string productId;
                public string purchaseTime;
                public string purchaseState;
                public string developerPayload;
                public string purchaseToken;
            }
            // Public fields
            public string inAppPurchaseData;
            public string inAppDataSignature;
            public GooglePurchaseJson json;

            /// <summary>
            /// Constructor deserializes receipt JSON.
            /// </summary>
            /// <param name="receipt">Receipt.</param>
            public GooglePurchaseData(string receipt)
            {
                try
                {
                    var wrapper = UnityEngine.JsonUtility.FromJson<GooglePurchaseReceipt>(receipt);
                    var payload = UnityEngine.JsonUtility.FromJson<GooglePurchasePayload>(wrapper.Payload);
                    var purchaseJson = UnityEngine.JsonUtility.FromJson<GooglePurchaseJson>(payload.json);

                    inAppPurchaseData = payload.json;
                    inAppDataSignature = payload.signature;
                    json = purchaseJson;
                }
                catch
                {
                    Debug.Log("Could not parse receipt: " + receipt);
                    inAppPurchaseData = string.Empty;
                    inAppDataSignature = string.Empty;
                }
            }
        }
        #endregion

    }
}
