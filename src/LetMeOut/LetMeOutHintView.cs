using System;
using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    /// <summary>
    /// The hint offer over the board: HintAlertResult gets true when the player accepts, false when the view is
    /// closed. The owner of the callback closes the view.
    /// </summary>
    public class LetMeOutHintView : WindowViewController
    {
        public string scenario;
        public Action<bool> HintAlertResult;

        [SerializeField]
        private Button m_AcceptButton;
        [SerializeField]
        private Button m_CloseButton;

        public override bool IsOpaque() { return false; }

        void Awake()
        {
            m_AcceptButton.onClick.AddListener(() => Answer(true));
            m_CloseButton.onClick.AddListener(() => Answer(false));
        }

        private void Answer(bool accepted)
        {
            LetMeOutSoundPlayer.PlayButtonClick();
            if (HintAlertResult != null)
            {
                HintAlertResult(accepted);
            }
        }
    }
}
