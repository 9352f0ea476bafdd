/*
 * Singleton cache of redeemable cards, the wallet, and the available currency and card-type lists.
 * LoadCardsInfo and LoadConfig may come in either order. Each ends with updateRedeemCardsCurrency,
 * which sets every redeem card's currency to the first available currency once both config lists
 * are non-empty. UpdateWalletCardCode replaces one redeemed card in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GiftClient
{
	public class GiftCardsDataCache : Singleton<GiftCardsDataCache>
	{
		public List<GiftCardCurrencyConfig> available_currency_list;
		public List<GiftCardTypeConfig> available_card_type_list;
		public List<GiftRedeemCardItem> redeemCards;
		public GiftWallet wallet;

		/// <summary>
		/// Unix seconds as an int, set only by LoadCardsInfo; 0 means no cards have loaded yet.
		/// </summary>
		public int dataTimestamp = 0;

		public GiftCardsDataCache ()
		{
			available_currency_list = new List<GiftCardCurrencyConfig>();
			available_card_type_list = new List<GiftCardTypeConfig>();
			redeemCards = new List<GiftRedeemCardItem>();
		}

		/// <summary>
		/// update redeem cards when open redeem card page or first time login
		/// </summary>
		/// <param name="card_list">Card list.</param>
		/// <param name="walletInfo">Wallet info.</param>
		public void LoadCardsInfo(List<GiftRedeemCardItem> card_list, GiftWallet walletInfo)
		{
			// The list is stored as given. If it is null, the currency rewrite below throws a
			// NullReferenceException once both config lists are non-empty.
			redeemCards = card_list;
			wallet = walletInfo;

			// The same Unix-seconds calculation as elsewhere, but narrowed to int.
			TimeSpan t = DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0, 0, 0);
			dataTimestamp = Convert.ToInt32 (t.TotalSeconds);

			updateRedeemCardsCurrency ();
		}

		/// <summary>
		/// when set a claim code successfully
		/// </summary>
		/// <param name="walletCard">Wallet card.</param>
		public void UpdateWalletCardCode(GiftWalletCardItem walletCard)
		{
			// Requires wallet and its redeemed_card_list to be set. Only the first card with the
			// same card_timestamp is replaced; no match changes nothing.
			int i = wallet.redeemed_card_list.FindIndex (item => item.card_timestamp == walletCard.card_timestamp);
			if (i >= 0) {
				wallet.redeemed_card_list [i] = walletCard;
			}
		}

		/// <summary>
		/// update redeem cards when first time, when refreshing user's available currency list
		/// </summary>
		/// <param name="currencyConfig">Currency config.</param>
		/// <param name="cardTypeConfig">Card type config.</param>
		public void LoadConfig(List<GiftCardCurrencyConfig> currencyConfig, List<GiftCardTypeConfig> cardTypeConfig)
		{
			// A null becomes an empty list, so the Count checks in updateRedeemCardsCurrency never
			// meet null.
			available_currency_list = currencyConfig != null ? currencyConfig : new List<GiftCardCurrencyConfig>();
			available_card_type_list = cardTypeConfig != null ? cardTypeConfig : new List<GiftCardTypeConfig>();

			updateRedeemCardsCurrency ();
		}

		/// <summary>
		/// update redeem cards currency when user's available currency list refreshed
		/// </summary>
		void updateRedeemCardsCurrency()
		{
			// Both lists must be non-empty, though the card-type list is otherwise unused. For
			// example, currencies [A, B] with one card type set every card to A.
			if (available_card_type_list.Count > 0 && available_currency_list.Count > 0) {
				GiftCardCurrencyConfig currencyModel = available_currency_list [0];
				// A null first entry leaves every card unchanged.
				if (currencyModel != null) {
					// update redeem cards when redeem card page opened
					foreach (GiftRedeemCardItem item in redeemCards) {
						item.currency = currencyModel.currency;
					}
				}
			}
		}
	}

	public class GiftCardCurrencyConfig
	{
		public string currency;
		public string desc;
	}

	public class GiftCardTypeConfig
	{
		public string card_type;
		public string desc;
	}

	public class GiftRedeemCardItem
	{
		public string currency;
		public string worth;
		/// <summary>
		/// The only numeric field on a card; worth stays a string.
		/// </summary>
		public double price;
		public string card_type;
	}

	public class GiftWalletCardItem
	{
		public string currency;
		public string worth;
		public string card_type;
		public int card_timestamp;
		public int cool_down_remain_time;
		public string status;
		public string claim_code;
	}

	public class GiftWallet
	{
		public int redeemed_card_count;
		public List<GiftWalletCardItem> redeemed_card_list;
	}
}
