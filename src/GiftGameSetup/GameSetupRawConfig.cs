/*
 * A ScriptableObject asset holding per-build setup: client name, scene names, startup and debug
 * flags, ad builder choices, Facebook and AppsFlyer ids, event logger toggles, and IAP product
 * lists. The product lists are split into consumable, non-consumable and subscription. Each
 * product pairs a store ProductId with a SKU. Header attributes only group the fields under
 * labeled sections in the Unity Inspector.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;

namespace GiftGameSetup{
  /// <summary>
  /// Serializable so that the product lists below can be stored in the asset and edited in the
  /// Inspector.
  /// </summary>
  [System.Serializable]
  public class GiftIAPProductConfig{
    public string ProductId;
    public string SKU;
  }

  [System.Serializable]
  public class GameSetupRawConfig:ScriptableObject{
		public string ClientName;
		public string MoneySceneName;
		public string GoodSceneName;
		public string HarmlessSceneName;
		public bool ShouldStartIndependently;

		public bool ShouldShowUnitySetting;
		public bool InDebugMode;

		[Header("ADs")]
		public GiftInterstitialBuilderType GiftInterstitialBuilder;
		public GiftVideoBuilderType GiftVideoBuilder;
		public GiftNativeAdsBuilderType GiftNativeAdsBuilder;

		[Header("Facebook")]
		public string FacebookId;

		[Header("AppsFlyer")]
		public string AppsFlyerKey;
		public string AppsFlyerIOSAppID;

		[Header("EventLogger")]

		public bool IOSEventLoggerType;
		public bool IOSXiEventLogger;

		public bool UnityUmengEventLoggerType;
		public bool UnityXiEventLogger;
		public bool UnityKibana;
		public string UmengAppKey;


		[Header ("IAP Products Ids")]
      public List<GiftIAPProductConfig> Consumable;
      public List<GiftIAPProductConfig> NonConsumable;
      public List<GiftIAPProductConfig> Subscription;
  }
}
