/*
 * Renders one stage button and routes taps on it. RenderStageItem stores the chapter and stage and
 * sets sprites and labels from the completion state. onStageSelected, wired in Awake, reads that
 * state again and opens either the game list or a lock popup. PlaySpringEffect runs a short
 * Y-scale bounce on the button.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LetMeOut {
public class LetMeOutStageSelectionItem : MonoBehaviour {
    [SerializeField] private Button actionButton;
    [SerializeField] private Image stagebackground;
    [SerializeField] private Text stageName;
    [SerializeField] private Image statusIcon;
    [SerializeField] private Text progressLabel;

    private int chapter, stage;

    private void Awake() {
        actionButton.onClick.AddListener (onStageSelected);
    }

    /// <summary>
    /// Sprite names use the 1-based stage number, so stageIndex 0 loads game_selection_stage_1 and
    /// its _pressed variant.
    /// </summary>
    public void RenderStageItem(int chapter, int stageIndex, StageCompleteState state, int currentProgess, int stageTotalGame = 240) {
        this.chapter = chapter;
        this.stage = stageIndex;
        SpriteState ss = new SpriteState () {
            pressedSprite = UGUIAtlasSpriteLoader.Instance.Load("game_selection_stage_" + (stageIndex + 1) + "_pressed", "GameSelection")
        };
        actionButton.spriteState = ss;

        this.stageName.text = "STAGE " + (stageIndex + 1);
        this.stagebackground.sprite = getStageBackground (stageIndex);
        // Each case sets both the panel and the icon visibility; any other state leaves what an
        // earlier render set.
        switch (state) {
        case StageCompleteState.future_play:
            this.progressLabel.transform.parent.gameObject.SetActive (false);
            this.statusIcon.transform.gameObject.SetActive (true);
            this.statusIcon.sprite = UGUIAtlasSpriteLoader.Instance.Load ("game_selection_stage_lock", "GameSelection");
            break;
        case StageCompleteState.played:
            this.progressLabel.transform.parent.gameObject.SetActive (false);
            this.statusIcon.transform.gameObject.SetActive (true);
            this.statusIcon.sprite = UGUIAtlasSpriteLoader.Instance.Load ("game_selection_stage_finish_icon", "GameSelection");
            break;
        case StageCompleteState.playing:
            this.progressLabel.transform.parent.gameObject.SetActive (true);
            this.statusIcon.transform.gameObject.SetActive (false);
            // For example 12/240 with the default total.
            this.progressLabel.text = string.Format ("{0}/{1}", currentProgess, stageTotalGame);
            break;
        default:
            break;
        }
    }

    private Sprite getStageBackground(int stageIndex) {
        string spriteName = "game_selection_stage_" + (stageIndex + 1);
        return UGUIAtlasSpriteLoader.Instance.Load (spriteName, "GameSelection");
    }

    public void onStageSelected() {
        // play button click sound
        LetMeOutSoundPlayer.PlayButtonClick ();

        // State is read at tap time from the data manager, not from the last render.
        if (Singleton<LetMeOutGameSelectionDataManager>.Instance.StageState(chapter, stage) != StageCompleteState.future_play) {
            var view = WindowManagerV2.ShowView ("LetMeOutSelectGameView", WindowManagerV2.NormalWindowDistance, true);
            LetMeOutGameSelectionView gameSelectionView = view.GetComponent<LetMeOutGameSelectionView> ();
            gameSelectionView.FillGames (chapter, stage);
        } else {
            var popupView = WindowManagerV2.ShowView ("LetMeOutStageLockPopupView", WindowManagerV2.NormalWindowDistance, false);
            var stagePopupView = popupView.GetComponent<LetMeOutStageLockPopupView> ();
            stagePopupView.SetLockedStage (stage);
        }
    }

    public void PlaySpringEffect() {
        StartCoroutine (_PlayRowSpringEffect ());
    }

    private IEnumerator _PlayRowSpringEffect() {
        // Squashes the button to about 57% height, overshoots to about 106% over roughly 0.133 s,
        // then settles over 0.1 s.
        actionButton.transform.localScale = new Vector2 (1.0f, 0.5714286f);
        actionButton.transform.DOScaleY (1.0612245f, 0.15f * 8f / 9f);
        yield return new WaitForSeconds (0.15f * 8f / 9f);
        actionButton.transform.DOScaleY (1.0f, 0.1f);
    }
}
}
