/*
 * Drives app start-up: it starts the optional install tracker, logs the user in, and on success
 * configures user ids for tracking, starts video and interstitial ads and raises LoginSuccess. It
 * also subscribes to the AppsFlyer channel-confirmation callback, which triggers a second login.
 * That second login compares the user mode before and after, restarts ads and logs the change when
 * the mode differs. The three public Action fields are how callers learn the outcome; each is
 * invoked only when it is non-null.
 */
using UnityEngine;
using System;
using GiftUnityNetwork;
using GiftClient;
using GiftFireHoseNetwork;
using GiftVideoAds;
using GiftInterstitialAds;

namespace GiftUnityLaunch
{

    /// <summary>
    /// 处理与GameLaunch之间的交互
    /// </summary>
    public class GiftAppLaunchControl : Singleton<GiftAppLaunchControl> {

        /// <summary>
        /// Raised after any successful relogin from a channel confirmation, whether or not the user
        /// mode changed.
        /// </summary>
        public Action ReLoginSuccessOnChannelChanged;

        public Action LoginSuccess;

        public Action LoginFailed;

        /// <summary>
        /// The callback is registered before the tracker starts and before login, so a channel
        /// confirmation that arrives while the first login is still running already triggers
        /// relogin.
        /// </summary>
        public void StartLaunch(IAppTracker tracker = null) {
            registerAppsFlyerCallback();
            if(tracker!= null) {
                Debug.Log("GameSetup will start tracker " + Singleton<AppsFlyerDataManager>.Instance.AppsFlyerKey);
                tracker.StartTrack(Singleton<AppsFlyerDataManager>.Instance.AppsFlyerKey, Singleton<AppsFlyerDataManager>.Instance.iOSAppId, GiftDeviceInfo.GiftDeviceCommonInfoFetcher.DeviceSavedUserName());   
            }
            
            login();
        }

        
        void registerAppsFlyerCallback() {
            // Each call to this method adds another handler, so every channel confirmation
            // triggers one relogin per registration.
            Singleton<AppsFlyerDataManager>.Instance.CategoryChangedCallBack += new UserChannelDidConfirmed(() =>
            {
                relogin();
            });
        }

        void simulateAppsflyerDataReceived() {
            LitJson.JsonData newData = new LitJson.JsonData();
            newData["af_status"] = "Non-organic";
            Singleton<AppsFlyerDataManager>.Instance.onConversionDataReceived(newData.ToJson());
        }

        void login() {
            // The user id is read from GiftUserInfoCache rather than from output, and tracking ids
            // are set before ads start and LoginSuccess fires.
            GiftUnityNetwork.RequestSuccess<LoginAPOutput> request_success = new GiftUnityNetwork.RequestSuccess<LoginAPOutput>((LoginAPOutput output) =>
            {
                //发送log，确定user_id确认启动成功
                var userId = Singleton<GiftUserInfoCache>.Instance.CurrentUser.user_id;
                GiftFireHoseNetwork.MonoSingleton<GiftFireHoseTrack>.Instance.ConfigUserId(userId);
                MonoSingleton<XiAdSDKTrack>.Instance.ConfigUserId(userId);

                startAds();
                loginSucceed();
            });

            GiftUnityNetwork.RequestFail request_fail = new GiftUnityNetwork.RequestFail((GiftUnityNetwork.NetworkError error) =>
                {
                    loginFailed();
                });
            
            Client.Login(request_success, request_fail);
        }

        void startAds() {
            GiftVideoInitializationModel videoModel = GiftVideoAdConfigConvert.toInitializationModel(Singleton<GiftConfigCache>.Instance.RemoteConfig.video_config);
            if(videoModel != null) {
                GiftVideoAdsHelper.Instance.StartVideo(videoModel);
            }
            
            // The interstitial config is serialized to JSON and parsed back into
            // GiftInterstitialConfigModel to convert between the two types; a null result skips
            // interstitials without affecting the video setup.
            GiftInterstitialConfigModel interstitialModel = LitJson.JsonMapper.ToObject<GiftInterstitialConfigModel>(LitJson.JsonMapper.ToJson(Singleton<GiftConfigCache>.Instance.RemoteConfig.interstitial_ads_config));
            if(interstitialModel != null) {
                GiftInterstitialHelper.Instance.StartInterstitial(interstitialModel);
            }
        }

        void loginSucceed() {
            if(LoginSuccess!=null) {
                LoginSuccess();
            }
        }

        void loginFailed() {
            if(LoginFailed!= null) {
                LoginFailed();
            }
        }

        void relogin() {
            // These values are captured before the new login replaces the cached user; with no
            // remote config the previous mode counts as "g" and the user as not first-signup.
            bool isExsitConfig = Singleton<GiftConfigCache>.Instance.RemoteConfig != null;
            string utBeforeLogin = isExsitConfig? Singleton<GiftUserInfoCache>.Instance.CurrentUser.ut : "g";
            bool isFirstRegisterUser = isExsitConfig? Singleton<GiftUserInfoCache>.Instance.CurrentUser.first_signup_user == 1 : false;

            GiftUnityNetwork.RequestSuccess<LoginAPOutput> request_success = new GiftUnityNetwork.RequestSuccess<LoginAPOutput>((LoginAPOutput output) =>
                {
                    Debug.Log("Relogin Success");
                    // Puts the first-signup marker back if it was 1 before, so the new login
                    // response cannot clear it.
                    if(isFirstRegisterUser) Singleton<GiftUserInfoCache>.Instance.CurrentUser.first_signup_user = 1;

                    // For example, with "g" before and a different ut after, ads restart with the
                    // current config and the change is logged as "g->" plus the new mode, but only
                    // on the first change ever.
                    if(utBeforeLogin != Singleton<GiftUserInfoCache>.Instance.CurrentUser.ut) {
                        startAds();

                        Singleton<Gift3LaunchEventHelper>.Instance.LogUserModeChange(utBeforeLogin ,Singleton<GiftUserInfoCache>.Instance.CurrentUser.ut);
                    }

                    if(ReLoginSuccessOnChannelChanged!= null) {
                        ReLoginSuccessOnChannelChanged();
                    }
                    
                });

            GiftUnityNetwork.RequestFail request_fail = new GiftUnityNetwork.RequestFail((GiftUnityNetwork.NetworkError error) =>
                {
                       // A failed relogin is only written to the log; LoginFailed is not raised
                       // and the earlier session stays in use.
                       Debug.Log("Relogin Fail: " + error.ToString());
                   }

                );
            Client.Login(request_success, request_fail);
        }
    }
}
