/*
 * Describes a POST to the shop purchase route for the cached current user, and the JSON shapes
 * that travel with it. CheckReceiptOnly must be called after construction because it rewrites the
 * route that the constructor built. The input bundles receipt data with the product, transaction,
 * language and price strings. The output returns the updated user and the list of purchased items,
 * each with its apply type and expiry values.
 */
using UnityEngine;
using System.Collections.Generic;
using GiftUnityNetwork;
using GiftClient.Utils;
using LitJson;

namespace GiftClient{
	public class GiftShopPurchaseAPIOperation:GiftAPIOperation
	{
        public GiftShopPurchaseAPIOperation():base()
        {
            method = "POST";
			string userId = Singleton<GiftUserInfoCache>.Instance.CurrentUser.user_id;
			if(userId==null)
			{
				userId = "no_user_id";
			}
            route = "/shop/purchase/"+userId;
        }

		public void CheckReceiptOnly(bool checkOnly)
		{
			if(checkOnly)
			{
				// For example, "/shop/purchase/u1" becomes "/shop/purchase/iap_check_only/u1". The
				// new route still contains the searched text, so a second true call would insert
				// the segment again.
				route = route.Replace("/shop/purchase/","/shop/purchase/iap_check_only/");
			}
		}

	}

	public class GiftShopPurchaseAPIInput:GiftAPIInput{
		public GiftShopReceiptInfo purchase_data;
		public string sku;
		public string purchase_method;
		public string product_id;
		public string transaction_id;
		public string language;
		public string price;

		public GiftShopPurchaseAPIInput():base(){
			// purchase_data is created up front so callers can fill its fields without a null
			// check.
			purchase_data = new GiftShopReceiptInfo();
		}
	}

	public class GiftShopPurchaseAPIOutput{
		public GiftUser user;
		public List<GiftShopPurchasedItem> user_package;
	}

	public class GiftShopPurchasedItem{
		public string property_id;
		public string apply_type;
		public string desc;
		public long remain_time;
		public long expired_timestamp;
	}

	/// <summary>
	/// All four fields, including is_sandbox, are strings and are sent exactly as the caller sets
	/// them.
	/// </summary>
	public class GiftShopReceiptInfo{
		public string data;
    public string udid;
		public string is_sandbox;
    public string sec;
	}
}
