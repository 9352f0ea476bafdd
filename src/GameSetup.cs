using System;
using GiftFireHoseNetwork;
using GiftGameSetup;
using GiftInterstitialAds;
using GiftUnityLaunch;
using GiftUnityNetwork;
using GiftVideoAds;
using LetMeOutPurchase;
using UnityEngine;

/// <summary>
/// The boot, carried by the first scene: loads the setup asset and the server settings, registers the
/// event loggers and the ad builders the asset selects, opens the loading view, starts the purchase
/// data and the backend login. WillIntoMainScene tells the loading view that the boot is done.
/// </summary>
public class GameSetup : MonoBehaviour
{
    private const string sSetupAssetPath = "GameSetupDefaultConfig";
    private const string sAPISettingsPath = "Settings/GiftAPIBaseInfo";
    private const string sFireHoseSettingsPath = "Settings/GiftFireHoseAPIBaseInfo";

    public static event Action<string, bool> WillIntoMainScene;

    public static bool InDebugMode;

    public static GameSetupRawConfig appConfig;

    private void Awake()
    {
        appConfig = Resources.Load<GameSetupRawConfig>(sSetupAssetPath);
        InDebugMode = appConfig.InDebugMode;

        GiftAPIBaseInfo apiInfo = JsonUtility.FromJson<GiftAPIBaseInfo>(Resources.Load<TextAsset>(sAPISettingsPath).text);
        apiInfo.gift_client_name = appConfig.ClientName;
        GiftAPIBaseHelper.ConfigAPIBaseInfo(apiInfo);
        GiftFireHoseAPIBaseHelper.ConfigAPIBaseInfo(JsonUtility.FromJson<GiftFireHoseAPIBaseInfo>(Resources.Load<TextAsset>(sFireHoseSettingsPath).text));

        if (appConfig.UnityUmengEventLoggerType)
        {
            UmengEventLogger.ConfigUmeng(appConfig.UmengAppKey);
            EventLogger.Instance.AddEventLogger<UmengEventLogger>();
        }
        if (appConfig.UnityXiEventLogger)
        {
            EventLogger.Instance.AddXiEventLogger<UnityXiEventLogger>();
        }
        // Only the Unity builders are here; any other type leaves the helpers with no manager.
        GiftInterstitialHelper.Instance.SetBuilder(appConfig.GiftInterstitialBuilder == GiftInterstitialBuilderType.Unity ? new GiftUnityInterstitialBuilder() : null);
        GiftVideoAdsHelper.Instance.SetBuilder(appConfig.GiftVideoBuilder == GiftVideoBuilderType.Unity ? new GiftUnityVideoAdsManagerBuilder() : null);
    }

    private void Start()
    {
        WindowManagerV2.ShowView("LetMeOutLoading", WindowManagerV2.NormalWindowDistance);
        if (appConfig.ShouldShowUnitySetting)
        {
            GiftClientDebug.AttachDebug(true);
        }
        PurchaseManager.Instance.InitPurchaseData();

        if (appConfig.ShouldStartIndependently)
        {
            GiftAppLaunchControl.Instance.LoginSuccess += () => IntoMainScene(true);
            GiftAppLaunchControl.Instance.LoginFailed += () => IntoMainScene(false);
            GiftAppLaunchControl.Instance.StartLaunch();
        }
        else
        {
            IntoMainScene(true);
        }
    }

    private void IntoMainScene(bool success)
    {
        if (WillIntoMainScene != null)
        {
            WillIntoMainScene("Main", success);
        }
    }
}
