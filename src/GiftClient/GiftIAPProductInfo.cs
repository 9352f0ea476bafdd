/*
 * Holds one in-app purchase's identifiers, price and base64 receipt, all as strings. ToString
 * joins all five into one labeled line.
 */
using UnityEngine;
using LitJson;

namespace GiftClient{
	public class GiftIAPProductInfo
	{
		public string sku;
		public string productId;
		public string transactionId;
		public string price;
		public string base64Receipt;

        public override string ToString()
        {
    		return string.Format ("sku:{0},productId:{1},transactionId:{2},price:{3},receipt:{4}", sku, productId, transactionId, price, base64Receipt);
        }
	}
}
