/*
 * Fills a popup's text with which stage to finish, and closes the popup through WindowManagerV2
 * after a click sound when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    /// <summary>
    /// Tells the player that a stage is locked; its button closes it.
    /// </summary>
    public class LetMeOutStageLockPopupView : WindowViewController
    {
        [SerializeField]
        private Text m_Message;
        [SerializeField]
        private Button m_CloseButton;

        void Awake()
        {
            m_CloseButton.onClick.AddListener(OnCloseClicked);
        }

        public void SetLockedStage(int stage)
        {
            // The parentheses add before concatenating: stage 3 gives "Finish STAGE 3 to unlock
            // STAGE 4", not "STAGE 31".
            m_Message.text = "Finish STAGE " + stage + " to unlock STAGE " + (stage + 1);
        }

        private void OnCloseClicked()
        {
            LetMeOutSoundPlayer.PlayButtonClick();
            WindowManagerV2.CloseView();
        }
    }
}
