/*
 * Describes the wallet calls, all POSTs: claim a card, refresh wallet status, and fetch a claim
 * code for a redeemed card. Unlike the other operations, these put user_id straight into the route
 * with no "no_user_id" fallback; concatenating a null gives the bare path. The refresh output
 * carries the currency and card-type lists that GiftCardsDataCache.LoadConfig takes. The code
 * output's fields match GiftWalletCardItem, which GiftCardsDataCache finds by card_timestamp.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Security.Cryptography;

using GiftUnityNetwork;
using GiftDeviceInfo;

namespace GiftClient
{
	public class GiftRedeemCardOperation : GiftAPIOperation
	{
		public GiftRedeemCardOperation()
		{
			method = "POST";
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			route = "/wallet/claim_card/" + userID;
		}
	}

	public class GiftRedeemCardInput : GiftAPIInput
	{
		public string currency;
		public string worth;
		public string card_type;
	}

	public class GiftRedeemCardOutput
	{
		public List<GiftRedeemCardItem> card_list;
		public GiftWallet wallet;
		public GiftUser user;
	}
    
	public class GiftRefreshWalletCardsOperation : GiftAPIOperation
	{
		public GiftRefreshWalletCardsOperation()
		{
			method = "POST";
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			route = "/wallet/refresh_status/" + userID;
		}
	}

	public class GiftRefreshWalletCardsInput : GiftAPIInput
	{
	}

	public class GiftRefreshWalletCardsOutput
	{
		public List<GiftCardCurrencyConfig> available_currency_list;
		public List<GiftCardTypeConfig> available_card_type_list;
		public List<GiftRedeemCardItem> card_list;
		public GiftWallet wallet;
	}



	public class GiftWalletCardCodeOperation : GiftAPIOperation
	{
		public GiftWalletCardCodeOperation()
		{
			method = "POST";
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			route = "/wallet/get_code/" + userID;
		}
	}

	public class GiftWalletCardCodeInput : GiftAPIInput
	{
		/// <summary>
		/// Identifies which redeemed card's code to return; GiftCardsDataCache uses the same value
		/// to find the card.
		/// </summary>
		public int card_timestamp;
	}

	public class GiftWalletCardCodeOutput
	{
		public string currency;
		public string worth;
		public string card_type;
		public int card_timestamp;
		/// <summary>
		/// Shown next to status and claim_code; the unit is not set here.
		/// </summary>
		public int cool_down_remain_time;
		public string status;
		public string claim_code;
	}
}
