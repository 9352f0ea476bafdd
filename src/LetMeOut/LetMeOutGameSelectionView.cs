/*
 * Fills a fixed set of rows with game items for one chapter and stage. FillGames stores both
 * indices, renders, and plays each row's entry effect. The BackToGameSelection notification
 * renders again from the stored indices without the effect, so stars and states are re-read from
 * LetMeOutGameSelectionDataManager after a board. Before FillGames runs, both stored indices are
 * 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LetMeOut
{
    /// <summary>
    /// The games of one stage, in rows; rendered again when the player comes back from a board.
    /// </summary>
    public class LetMeOutGameSelectionView : WindowViewController
    {
        [SerializeField]
        private List<LetMeOutGameSelectionRow> m_Rows;
        [SerializeField]
        private int m_GamesPerRow = 3;
        [SerializeField]
        private Text m_StageName;
        [SerializeField]
        private Button m_BackButton;

        private int m_Chapter;
        private int m_Stage;

        void Awake()
        {
            // The listener is registered here with this view as its owner and removed in OnDestroy
            // under the same owner and name.
            m_BackButton.onClick.AddListener(OnBackClicked);
            GiftNotificationCenter.Instance.AddNotification(this, NotificationConst.BackToGameSelection, OnBackToGameSelection);
        }

        void OnDestroy()
        {
            GiftNotificationCenter.Instance.RemoveNotification(this, NotificationConst.BackToGameSelection);
        }

        public void FillGames(int chapter, int stage)
        {
            m_Chapter = chapter;
            m_Stage = stage;
            // The stage index starts at 0 and the label starts at 1: stage 2 shows "STAGE 3".
            m_StageName.text = "STAGE " + (stage + 1);
            RenderGames();
            foreach (var row in m_Rows)
            {
                row.ShowInitEffect();
            }
        }

        private void RenderGames()
        {
            var data = LetMeOutGameSelectionDataManager.Instance;
            int gameCount = data.StageModels(m_Chapter)[m_Stage].TotalGames;
            for (int r = 0; r < m_Rows.Count; r++)
            {
                var models = new List<LetMeOutGameItemModel>();
                // Row r takes games r*m_GamesPerRow up to (r+1)*m_GamesPerRow-1, capped at
                // gameCount. With 3 per row, 7 games and 3 rows, the rows get 0-2, 3-5 and 6. A
                // fourth row would get an empty list but would still be rendered, and games past
                // the last row are never shown.
                for (int game = r * m_GamesPerRow; game < gameCount && game < (r + 1) * m_GamesPerRow; game++)
                {
                    models.Add(new LetMeOutGameItemModel
                    {
                        gameIndex = game,
                        stars = data.GameStars(m_Chapter, m_Stage, game),
                        state = data.GameState(m_Chapter, m_Stage, game)
                    });
                }
                m_Rows[r].RenderRow(m_Chapter, m_Stage, models);
            }
        }

        private void OnBackToGameSelection(string notificationName, Dictionary<string, object> parameter)
        {
            RenderGames();
        }

        private void OnBackClicked()
        {
            LetMeOutSoundPlayer.PlayButtonClick();
            WindowManagerV2.CloseView();
        }
    }
}
