using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    /// <summary>
    /// The home view: the stages of the first chapter with their state and progress, rendered again
    /// each time the view appears, and the buttons that open the settings and the membership views; on a
    /// first launch it opens the tutorial.
    /// </summary>
    public class LetMeOutHomeView : WindowViewController
    {
        [SerializeField]
        private List<LetMeOutStageSelectionItem> m_StageItems;
        [SerializeField]
        private Button m_SettingButton;
        [SerializeField]
        private Button m_MembershipButton;

        void Awake()
        {
            m_SettingButton.onClick.AddListener(OnClickSettingButton);
            m_MembershipButton.onClick.AddListener(OnClickMembershipButton);
        }

        void Start()
        {
            // A first launch plays the tutorial board over the home view.
            if (PlayingManager.getInstance().ShouldShowGuide())
            {
                WindowManagerV2.ShowView("LetMeOutGuideView");
            }
        }

        public override void ViewDidAppear(WindowViewInfo previousView)
        {
            LetMeOutSoundPlayer.PlayBGM();
            List<LetMeOutStageModel> stages = LetMeOutGameSelectionDataManager.Instance.StageModels(0);
            for (int i = 0; i < m_StageItems.Count; i++)
            {
                LetMeOutStageModel stage = stages[i];
                m_StageItems[i].RenderStageItem(0, stage.StageIndex, stage.State, stage.CurrentGame, stage.TotalGames);
            }
        }

        private void OnClickSettingButton()
        {
            LetMeOutSoundPlayer.PlayButtonClick();
            WindowManagerV2.ShowView("LetMeOutSetting", WindowViewID.SETTING);
        }

        private void OnClickMembershipButton()
        {
            LetMeOutSoundPlayer.PlayButtonClick();
            MemberShipView.ShowMemberShipView();
        }
    }
}
