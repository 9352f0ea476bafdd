using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    /// <summary>
    /// Shown when the target car has left the board; its button closes it and lays out the next board, or after
    /// the tutorial board goes on to the home view.
    /// </summary>
    public class LetMeOutGameClearanceView : WindowViewController
    {
        [SerializeField]
        private Button m_NextButton;

        void Awake()
        {
            m_NextButton.onClick.AddListener(OnNextClicked);
        }

        private void OnNextClicked()
        {
            LetMeOutSoundPlayer.PlayButtonClick();
            // After the tutorial board the player goes on to the home view.
            if (PlayingManager.instance.IsGuideGame())
            {
                PlayingManager.instance.FinishShowGuide();
                WindowManagerV2.CloseToView("LetMeOutHomeView");
                return;
            }
            WindowManagerV2.CloseView();
            WindowManagerV2.GetView("LetMeOutGamingView").GetComponent<ParkingGameUI>().onNextRoundClicked();
        }
    }
}
