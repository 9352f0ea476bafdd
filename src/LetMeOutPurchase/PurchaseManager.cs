/*
 * Holds the player's VIP status and drives the subscription purchase flow. Awake reads the flag
 * from PlayerPrefs, so the last known status applies before the store answers. InitPurchaseData
 * then attaches a UnityPurchase component. Its init callback replaces the flag with the store's
 * subscription state, and its purchase callback sets the flag on success. Every change also
 * unlocks all games or locks unfinished ones, and posts the purchase-success notification that
 * views listen for.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using LetMeOut;
using Facebook.Unity;

namespace LetMeOutPurchase
{ 
    public class PurchaseManager : MonoSingleton<PurchaseManager>
    {
        /// <summary>
        /// Cached VIP state, kept in PlayerPrefs as 0 or 1 under m_LocalVIPKey so it survives
        /// restarts.
        /// </summary>
        private bool m_Is_Vip;

        private List<UnityPurchase.IapUnit> m_IapUnits;

        private UnityPurchase mPurchase;

        private static string m_LocalVIPKey = "LetMeOutLocalVIPKey";

        #region 属性
        /// <summary>
        /// 会员有效性标识
        /// </summary>
        public bool Is_Vip
        {
            get
            {
                return m_Is_Vip;
            }
        }

        /// <summary>
        /// 订阅单元
        /// </summary>
        public List<UnityPurchase.IapUnit> IapUnits
        {
            get
            {
                // Built once on first access, with one Subscription unit per configured product in
                // config order. Callers index this list by position, so the config order decides
                // which product each index buys.
                if (m_IapUnits == null)
                {
                    m_IapUnits = new List<UnityPurchase.IapUnit>();

                    foreach (var productCfg in GameSetup.appConfig.Subscription)
                    {
                        UnityPurchase.IapUnit unit = new UnityPurchase.IapUnit();
                        unit.ids = productCfg.ProductId;
                        unit.type = ProductType.Subscription;
                        m_IapUnits.Add(unit);
                    }
                }
                return m_IapUnits;
            }
        }

        #endregion 属性

        #region 系统方法
        private void Awake()
        {
            // A missing key defaults to 0, which converts to false, so a first launch starts as
            // non-VIP.
            m_Is_Vip = System.Convert.ToBoolean(PlayerPrefs.GetInt(m_LocalVIPKey, System.Convert.ToInt16(false)));
            if (m_Is_Vip)
            {
                LetMeOutGameSelectionDataManager.Instance.UnlockAllGames();
            }
            else
            {
                LetMeOutGameSelectionDataManager.Instance.LockUnfinishedGames();
            }
        }
        #endregion 系统方法

        #region Public
        /// <summary>
        /// 初始化购买信息
        /// </summary>
        public void InitPurchaseData()
        {
            // The guard means repeated calls add only one UnityPurchase component and initialize
            // the store once.
            if (mPurchase == null)
            {
                mPurchase = gameObject.AddComponent<UnityPurchase>();
                mPurchase.SetInitCallback(mInitCallBack);
                mPurchase.SetIapResult(mIapCallBack);
                mPurchase.InitIap(IapUnits);
            }
        }

        /// <summary>
        /// 购买
        /// </summary>
        /// <param name="iapUnit"></param>
        public void OnClickPurchase(UnityPurchase.IapUnit iapUnit)
        {
            //初始化开始结账里诶事件
            FB.LogAppEvent("fb_mobile_initiated_checkout");
            // Debug mode grants VIP without the store and without writing PlayerPrefs, so the
            // status is gone after the next launch's Awake.
            if (GameSetup.InDebugMode)
            {
                m_Is_Vip = true;
                LetMeOutGameSelectionDataManager.Instance.UnlockAllGames();
                NotificationCenter.DefaultCenter.PostNotification(this, "LetMeOut_Purchase_Success");
            }
            else
            {
                // mPurchase is assigned only in InitPurchaseData, so outside debug mode that call
                // must come first.
                mPurchase.OnPurchaseClicked(iapUnit.ids);
            }
        }
        #endregion Public

        #region Private
        private void mInitCallBack(bool success)
        {
            // Skipped in debug mode and on failed init, which leaves the flag read in Awake in
            // place.
            if (!GameSetup.InDebugMode && success)
            {
                m_Is_Vip = mPurchase.IsSubscriptionActive();
                PlayerPrefs.SetInt(m_LocalVIPKey, System.Convert.ToInt16(m_Is_Vip));
                if (m_Is_Vip)
                {
                    LetMeOutGameSelectionDataManager.Instance.UnlockAllGames();
                }
                else
                {
                    LetMeOutGameSelectionDataManager.Instance.LockUnfinishedGames();
                }

                // Posted even when the store reports no active subscription, so listeners refresh
                // in either case.
                NotificationCenter.DefaultCenter.PostNotification(this, "LetMeOut_Purchase_Success");
            }
        }

        /// <summary>
        /// 购买结果回调
        /// </summary>
        /// <param name="result">结果</param>
        /// <param name="product"></param>
        private void mIapCallBack(UnityPurchase.eIapResult result, Product product)
        {
            // Only an ok result changes state; any other result is just logged below.
            if (result == UnityPurchase.eIapResult.ok)
            {
                FB.LogAppEvent("fb_mobile_purchase");
                m_Is_Vip = true;
                PlayerPrefs.SetInt(m_LocalVIPKey, System.Convert.ToInt16(m_Is_Vip));
                LetMeOutGameSelectionDataManager.Instance.UnlockAllGames();
                NotificationCenter.DefaultCenter.PostNotification(this, "LetMeOut_Purchase_Success");
            }

            // Logged for every result as the localized price and the result name joined by an
            // underscore, for example "<price>_ok".
            Singleton<EventLogger>.Instance.LogEvent("buy_subscription",
                "resultinfo", product.metadata.localizedPriceString + "_" + result.ToString());
        }
        #endregion Private

    }
}
