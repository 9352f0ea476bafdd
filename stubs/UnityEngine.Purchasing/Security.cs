// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security): no receipt is ever valid.
using System;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public interface IPurchaseReceipt
    {
        string productID { get; }

        DateTime purchaseDate { get; }

        string transactionID { get; }
    }

    public class AppleInAppPurchaseReceipt
    {
        public DateTime subscriptionExpirationDate { get; internal set; }
    }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        /// <summary>
        /// Always throws IAPSecurityException: the stand-in store signs nothing.
        /// </summary>
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("Stand-in validator: receipt not valid");
        }
    }
}
