/*
 * Shows a non-opaque pop-up that scales in when it starts and offers an unlock button and a close
 * button. Either button first disables both buttons and then plays the scale-out animation. Its
 * completion callback closes the view, and for unlock it then opens the membership view.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    public class LetMeOutRemoveAdsAlert : WindowViewController
    {
        public override bool IsOpaque() { return false; }

        [SerializeField]
        private Image m_Background;
        [SerializeField]
        private GameObject m_Container;
        [SerializeField]
        private Button m_UnlockButton;
        [SerializeField]
        private Button m_CloseButton;

        // Use this for initialization
        void Start()
        {
            m_UnlockButton.onClick.AddListener(OnClickUnlockButton);
            m_CloseButton.onClick.AddListener(OnClickCloseButton);

            StartCoroutine(LetMeOutAlertEffect.PlayScaleAppearAnimation(m_Background, m_Container));
        }

        void OnClickUnlockButton()
        {
            // Chained assignment: both buttons become non-interactable in one step, so a tap on
            // either cannot start a second animation.
            m_UnlockButton.interactable = m_CloseButton.interactable = false;
            StartCoroutine(LetMeOutAlertEffect.PlayScaleDisappearAnimation(m_Background, m_Container,
                () => {
                    // The alert is closed inside the completion callback, before the membership
                    // view is shown.
                    WindowManagerV2.CloseView();
                    MemberShipView.ShowMemberShipView(true);
                }));
        }

        void OnClickCloseButton()
        {
            // The view closes only once the disappear animation ends, so no button takes a second
            // tap during it.
            m_UnlockButton.interactable = m_CloseButton.interactable = false;
            StartCoroutine(LetMeOutAlertEffect.PlayScaleDisappearAnimation(m_Background, m_Container,
                () => {
                    WindowManagerV2.CloseView(); 
                }));
        }
    }
}
