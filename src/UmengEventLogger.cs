/*
 * Forwards analytics calls to a backend that is found at run time by reflection. ConfigUmeng looks
 * up a type named UmengEventLoggerInternal, creates it and stores it in a static field, so every
 * instance of this logger shares that one backend. Each public method calls the backend only when
 * it exists, so events logged before ConfigUmeng, or when the type is absent, are dropped without
 * error. LogEvent and calEvent wrap their key and value in a one-entry dictionary, while the other
 * game methods pass their arguments through unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class UmengEventLogger : IEventLogger {
    /// <summary>
    /// Set only by ConfigUmeng; while it is null, every forwarding method does nothing.
    /// </summary>
    static IUmengEventLoggerInternal umengEventLoggerInternal;

    static string UMENG_APP_KEY;
    static string CHANNEL_ID;
    public UmengEventLogger() {   
    }

    //config umeng event
    public static void ConfigUmeng(string appKey, string channelId="default-channel", bool logEnabled=false) {
        UMENG_APP_KEY = appKey;
        CHANNEL_ID = channelId;

        // An unqualified type name is searched only in the calling assembly and the core library,
        // so the type must be compiled alongside this class, or the lookup yields null.
        System.Type UmengEventLoggerInternalType = System.Type.GetType("UmengEventLoggerInternal");
        if (UmengEventLoggerInternalType != null) {
            // The as cast yields null if the created type does not implement
            // IUmengEventLoggerInternal, and a failed lookup on a later call keeps any earlier
            // backend.
            umengEventLoggerInternal = System.Activator.CreateInstance(UmengEventLoggerInternalType) as IUmengEventLoggerInternal;
        }

        if (umengEventLoggerInternal != null) {
            umengEventLoggerInternal.ConfigUmeng(UMENG_APP_KEY, CHANNEL_ID, logEnabled);
        }
    }

    //log event
    public void LogEvent(string eventName, string key, string value) {
        Dictionary<string, string> logEvents = new Dictionary<string, string> ();
        // A null key throws ArgumentNullException here, even when no backend is configured.
        logEvents[key] = value;
        
        if (umengEventLoggerInternal != null) {
            umengEventLoggerInternal.LogEvent (eventName, logEvents);
        }
    }

    // calculate event
    public void calEvent(string eventName, string key, string value, int number) {
        Dictionary<string, string> logEvents = new Dictionary<string, string> ();
        logEvents[key] = value;
        
        if (umengEventLoggerInternal != null) {
            // The count goes beside the one-entry dictionary, so calEvent("score", "mode", "hard",
            // 120) sends {mode: hard} with 120.
            umengEventLoggerInternal.CalEvent (eventName, logEvents, number);
        }
    }

    //add new APIs for tracking
    public void xiTrackFirstLaunch() {
        
    }
    public void xiTrackLaunch() {
        
    }
    public void xiTrackIAPPurchase(string productId, double price, string currency_code) {
        //not used
    }
    public void xiTrackNativeAdsImpression(string platform, string placementKey, string placementId) {
        
    }
    public void xiTrackNativeAdsClick(string platform, string placementKey, string placementId) {
        
    }
    public void xiTrackInterstitialImpression(string platform, string placementKey, string placementId) {
        
    }
    public void xiTrackWatchingVideo(string platform, string placementKey, string placementId) {
        
    }


    public void SetUserLevel(int level)
    {
        if (umengEventLoggerInternal != null)
        {
            umengEventLoggerInternal.SetUserLevel(level);
        }
    }

    public void OnStartGameLevel(string level)
    {
        if (umengEventLoggerInternal != null)
        {
            umengEventLoggerInternal.OnStartGameLevel(level);
        }
    }

    public void OnFinishGameLevel(string level)
    {
        if (umengEventLoggerInternal != null)
        {
            umengEventLoggerInternal.OnFinishGameLevel(level);
        }
    }

    public void OnFailGameLevel(string level)
    {
        if (umengEventLoggerInternal != null)
        {
            umengEventLoggerInternal.OnFailGameLevel(level);
        }
    }

    public void OnGameBuy(string item, int number, double price)
    {
        if (umengEventLoggerInternal != null)
        {
            umengEventLoggerInternal.OnGameBuy(item, number, price);
        }
    }

    public void OnGameUse(string item, int number, double price)
    {
        if (umengEventLoggerInternal != null)
        {
            umengEventLoggerInternal.OnGameUse(item, number, price);
        }
    }

    public void OnGamePay(double money, double coin, int source)
    {
        if (umengEventLoggerInternal != null)
        {
            umengEventLoggerInternal.OnGamePay(money, coin, source);
        }
    }

    /// <summary>
    /// When omitted, num is 0 and item is null, and the backend receives these defaults as they
    /// are.
    /// </summary>
    public void OnGameBonus(double price, int trigger, int num=0, string item=null)
    {
        if (umengEventLoggerInternal != null)
        {
            umengEventLoggerInternal.OnGameBonus(price, trigger, num, item);
        }
    }
}
