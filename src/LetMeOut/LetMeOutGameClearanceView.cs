using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    /// <summary>
    /// Shown when the target car has left the board; its button closes it and lays out the next board.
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
            WindowManagerV2.CloseView();
            WindowManagerV2.GetView("LetMeOutGamingView").GetComponent<ParkingGameUI>().onNextRoundClicked();
        }
    }
}
