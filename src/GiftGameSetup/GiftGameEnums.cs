/*
 * Lists IAP product kinds and, for video, native and interstitial ads, which builder to use: IOS,
 * Unity or None.
 */
namespace GiftGameSetup {
    public enum GiftIAPProductType {
        // 消费型
        Consumable,

        // 非消费型
        NonConsumable,

        // 自动更新订阅
        Subscription,
    }

    public enum GiftVideoBuilderType {
        IOS,
        Unity,
        None,
    }

    public enum GiftNativeAdsBuilderType {
        IOS,
        Unity,
        None,
    }

    public enum GiftInterstitialBuilderType {
        IOS,
        Unity,
        None,
    }
}
