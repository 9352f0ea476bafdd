/*
 * Keeps a VIP button's sprites and flow-light effect in step with PurchaseManager's VIP flag.
 * Awake sets the first look and registers for the purchase-success notification, each later
 * notification repeats the same refresh, and OnDestroy unregisters so a destroyed component is not
 * notified.
 */
using UnityEngine;
using UnityEngine.UI;
using LetMeOutPurchase;

public class ButtonStateChangedByPurchase : MonoBehaviour
{
    [SerializeField]
    private Button mVIPButton;

    private FlowLightController mFlowLight;

    private void Awake()
    {
        // Taken from the same GameObject; the refresh uses it without a null check, so that
        // component must be present.
        mFlowLight = gameObject.GetComponent<FlowLightController>();
        // Runs before the observer is registered, so the button is right even if no notification
        // ever arrives.
        mSetVIPButtonState();
        NotificationCenter.DefaultCenter.AddObserver(this, "LetMeOut_Purchase_Success");
    }

    void OnDestroy()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(this, "LetMeOut_Purchase_Success");
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    /// <summary>
    /// Named to match the notification string registered in Awake.
    /// </summary>
    void LetMeOut_Purchase_Success()
    {
        mSetVIPButtonState();
    }


    /// <summary>
    /// VIP是否生效了 更改按钮的显示情况
    /// </summary>
    private void mSetVIPButtonState()
    {
       // Both branches build a fresh SpriteState holding only the pressed sprite, and pass the VIP
       // flag to StopFlowLight.
       if(PurchaseManager.Instance.Is_Vip)
        {
            Sprite en = AssetUtils.GetSprite("common_vip_enable");
            Sprite pressed = AssetUtils.GetSprite("common_vip_enable_pressed");
            SpriteState ss = new SpriteState();
            ss.pressedSprite = pressed;
            mVIPButton.image.sprite = en;
            mVIPButton.spriteState = ss;
            mFlowLight.StopFlowLight(true);
        }
        else
        {
            Sprite disable = AssetUtils.GetSprite("common_vip_disable");
            Sprite pressed = AssetUtils.GetSprite("common_vip_disable_pressed");
            SpriteState ss = new SpriteState();
            ss.pressedSprite = pressed;
            mVIPButton.image.sprite = disable;
            mVIPButton.spriteState = ss;
            mFlowLight.StopFlowLight(false);
        }
    }
}
