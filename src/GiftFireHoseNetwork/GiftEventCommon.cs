/*
 * Lists ad event names and ad platform names. Members carry no explicit values and number from
 * zero, so reordering them changes their integer values.
 */
namespace GiftFireHoseNetwork {
    public enum GiftAdEventNameEnum {
        ad_imp,
        ad_click,
        video_imp,
        interstitial_imp,
        iap,
        subscription,
    }

    public enum GiftAdPlatformNameEnum {
        fb_an,
        admob,
        vungle,
        applovin,
        adconoly,
        youappi,
        tapjoy,
        mopub,
        altamob,
        duapp,
        yeahmobi,
        weinisi,
        unity,
        chartboost,
        appnext,
        fyber,
        ironsource,
        mobvista,
        trialpay,
    }

}
