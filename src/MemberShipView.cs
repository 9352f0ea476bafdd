/*
 * Runs the membership window. A static entry point picks either the VIP confirmation view or the
 * weekly offer. Awake fills the terms text and sizes its panel from the window height. Start can
 * slide the window up and, when remote config asks for a slogan for a non-VIP player, swaps the
 * title and hides the close button for a delayed fade-in. The buy buttons hand a subscription unit
 * to PurchaseManager by fixed index, close the window and log the choice.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using EasyMobile;
using LetMeOut;
using LetMeOutPurchase;

public class MemberShipView : MonoBehaviour
{
	/// <summary>
	/// Used both as the wait before the close button reappears and as the length of its fade-in.
	/// </summary>
	private const float sCloseButtonDelay = 1f;

	private const string sPrivacyContent = "Diamond Membership offers a weekly subscription, you will have a 3-days FREE trail period, after this period you will be charged $9.99 for one week. Diamond Membership also offers a subscription charges $19.99 for one month, and a subscription that charges $99.99 for one year. After buying one of these subscriptions,  you will unlock following features: remove all ads; unlock all levels; unlimited free hints; play without internet.\nSubscription Notice:\n• Payment will be charged to Google Play at confirmation of purchase\n• Subscription automatically renews unless auto-renew is turned off at least 24-hours before the end of the current period\n• Account will be charged for renewal within 24-hours prior to the end of the current period, and identify the cost of the renewal\n• Subscriptions may be managed by the user and auto-renewal may be turned off by going to the user's Account Settings after purchase\n• Any unused portion of a free trial period, if offered, will be forfeited when the user purchases a subscription to that publication, where applicable\n";

	[SerializeField]
	private HyperlinkText mPrivacyText;

	[SerializeField]
	private GameObject mCloseButton;

	[SerializeField]
	private Text mWeekMembershipTitle;

	[SerializeField]
	private GameObject mWeekMembershipDetail;

	[SerializeField]
	private GameObject mPrivacyContent;

	[SerializeField]
	private Button mPrivacyButton;

	/// <summary>
	/// Read in Start rather than Awake, because ShowMemberShipView assigns it only after ShowView
	/// returns.
	/// </summary>
	public bool mAnimation;

    private PurchaseContents mPurchaseContents;

    public static void ShowMemberShipView(bool animation = true)
	{
		GameObject go = null;

        // VIP players get the confirmation view; everyone else gets the weekly offer, and a cart
        // event is logged.
        if (PurchaseManager.Instance.Is_Vip)
		{
			go = WindowManagerV2.ShowView(ViewName.MembershipSuccessView.ToString());
		}
		else
		{
            FB.LogAppEvent("fb_mobile_add_to_cart");
            go = WindowManagerV2.ShowView(ViewName.MembershipView_Week.ToString());
		}
		// Both view prefabs must carry a MemberShipView, or this line throws.
		go.GetComponent<MemberShipView>().mAnimation = animation;
	}

	private void Awake()
	{
        mPurchaseContents = new PurchaseContents();
		mPrivacyText.text = sPrivacyContent;
		RectTransform privacyRect = mPrivacyContent.GetComponent<RectTransform>();
		float height = 0f;
        // The panel height is a share of the window height minus 25: 18% for VIP and 12%
        // otherwise. A 1000-unit window gives 155 or 95.
        if (PurchaseManager.Instance.Is_Vip)
		{
			height = WindowManagerV2.GetWindow(WindowManagerV2.NormalWindowDistance).GetComponent<RectTransform>().sizeDelta.y * 0.18f - 25f;
		}
		else
		{
			height = WindowManagerV2.GetWindow(WindowManagerV2.NormalWindowDistance).GetComponent<RectTransform>().sizeDelta.y * 0.12f - 25f;
		}
		privacyRect.sizeDelta = new Vector2(privacyRect.sizeDelta.x, height);
	}

	private void Start()
	{
		if (mAnimation)
		{
			// Viewport (1,1) at the camera's depth gives the top-right world point. Its negated y
			// starts the window at the bottom edge when the camera is centred on y 0, and it then
			// tweens to local y 0 in 0.2 s.
			Vector3 bottomScreen = Camera.main.ViewportToWorldPoint(new Vector3(1f, 1f, Mathf.Abs(Camera.main.transform.position.z)));
			transform.position = new Vector3(transform.position.x, -bottomScreen.y, transform.position.z);
			transform.DOLocalMoveY(0f, 0.2f);
		}

		Singleton<EventLogger>.Instance.LogEvent("show_subscription", string.Empty, string.Empty);

		bool needGetSlog = false;
		// Any level of the remote config may be null, and a missing level leaves the slogan off.
		if (Singleton<GiftClient.GiftConfigCache>.Instance.RemoteConfig != null
			&& Singleton<GiftClient.GiftConfigCache>.Instance.RemoteConfig.misc_config != null
			&& Singleton<GiftClient.GiftConfigCache>.Instance.RemoteConfig.misc_config.vip_config != null)
		{
			needGetSlog = Singleton<GiftClient.GiftConfigCache>.Instance.RemoteConfig.misc_config.vip_config.m_windows_slogan;
		}
		bool isShowSlog = needGetSlog && !PurchaseManager.Instance.Is_Vip;

		if (isShowSlog)
		{
			// The title is centred and moved and the detail line is hidden, so only the slogan
			// shows.
			mWeekMembershipTitle.text = "STRAT FOR FREE";
			mWeekMembershipTitle.alignment = TextAnchor.MiddleCenter;
			RectTransform textRectTransform = mWeekMembershipTitle.GetComponent<RectTransform>();
			textRectTransform.localPosition = new Vector3(0, 3, 0);
			mWeekMembershipDetail.SetActive(false);
		}


		// The close button is hidden in exactly the cases where the slogan shows.
		bool isHidePricetipsAndCloseButton = isShowSlog;
		if(isHidePricetipsAndCloseButton)
		{
			mCloseButton.SetActive(false);
			StartCoroutine(DelayToShowCloseButton());
		}
	}

	private void Update()
	{
	}

	private IEnumerator DelayToShowCloseButton()
	{
		yield return new WaitForSeconds(sCloseButtonDelay);
		mCloseButton.SetActive(true);
		// Expects a child named Image with an Image component. Its alpha starts at 0 and fades to
		// 1.
		var closeImage = mCloseButton.transform.Find("Image").GetComponent<Image>();
		closeImage.color = new Color(1f,1f,1f,0);
		closeImage.DOFade(1f,sCloseButtonDelay);
	}

	public void OnClickClose()
	{
        LetMeOutSoundPlayer.PlayButtonClick();
		WindowManagerV2.CloseWindow(WindowManagerV2.NormalWindowDistance);
		Singleton<EventLogger>.Instance.LogEvent("click_subscription", "action", "close");
	}

	/// <summary>
	/// 购买1周
	/// </summary>
	public void OnClickWeek()
	{
        LetMeOutSoundPlayer.PlayButtonClick();

        // Indexes 0, 1 and 2 are the week, month and year units in configured order; fewer than
        // three units makes these handlers throw.
        PurchaseManager.Instance.OnClickPurchase(PurchaseManager.Instance.IapUnits[0]);
		// The window closes as soon as the request is made, before the store answers. Success is
		// reported later through PurchaseManager's notification.
		WindowManagerV2.CloseWindow(WindowManagerV2.NormalWindowDistance);
		Singleton<EventLogger>.Instance.LogEvent("click_subscription", "action", "week");
	}

	/// <summary>
	/// 购买1月
	/// </summary>
	public void OnClickMonth()
	{
        LetMeOutSoundPlayer.PlayButtonClick();

        PurchaseManager.Instance.OnClickPurchase(PurchaseManager.Instance.IapUnits[1]);
		WindowManagerV2.CloseWindow(WindowManagerV2.NormalWindowDistance);
		Singleton<EventLogger>.Instance.LogEvent("click_subscription", "action", "month");
	}

	/// <summary>
	/// 购买1年
	/// </summary>
	public void OnClickYear()
	{
        LetMeOutSoundPlayer.PlayButtonClick();

        PurchaseManager.Instance.OnClickPurchase(PurchaseManager.Instance.IapUnits[2]);
		WindowManagerV2.CloseWindow(WindowManagerV2.NormalWindowDistance);
		Singleton<EventLogger>.Instance.LogEvent("click_subscription", "action", "year");
	}

	public void OnClickPrivacy()
	{
        Application.OpenURL(mPurchaseContents.mPrivacyURL);
	}
}
