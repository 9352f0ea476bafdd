/*
 * Lists ad formats, ad platforms and ad event kinds such as request, fill, impression and click.
 */
namespace GiftFireHoseNetwork {
    public enum XiAdFormatNameEnum {
        native,
        video,
        interstitials,
    }

    /// <summary>
    /// Members through yeahmobi are in alphabetical order; the last four follow it, so the earlier
    /// members keep their integer values.
    /// </summary>
    public enum XiAdPlatformNameEnum {
        admob		,
        altamob		,
        appannie	,
        applovin	,
        appnext		,
        chartboost	,
        duapp		,
        fb_an		,
        fyber		,
        ironsource	,
        mobvista	,
        mopub		,
        tapjoy		,
        trialpay	,
        unity		,
        vungle		,
        yeahmobi    ,
        lightmobi   ,
        nativex     ,
        adcolony    ,
        apponboard  ,
    }

    public enum XiAdEventNameEnum {
        launch,
        request,
        fill,
        fill_failed,
        impression,
        click,
        mediation_request,
        mediation_fill,
    }
}
