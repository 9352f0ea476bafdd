/*
 * Shows one selectable puzzle game as a button cell. RenderItem stores the chapter, stage and game
 * indices and the completion state. It shows as many stars as the star count and prints the game
 * number. It also picks the background, text colour and pressed sprite from the state. A click,
 * wired up in Awake, asks the selection data manager whether the game may be played. If so, it
 * records the indices on the playing manager, loads the board string and opens the gaming view
 * with that board. Awake has to run before RenderItem, which uses the pressed-effect component
 * fetched there.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace LetMeOut
{
	public class LetMeOutGameSelectionItem : MonoBehaviour
	{
		[SerializeField]
		private Image background;
		[SerializeField]
		private Button actionButton;
		[SerializeField]
		private Text gameNumber;
		[SerializeField]
		private List<Image> stars;

		private LetMeOutPressedEffect m_PressedEffect;

		private GameCompleteState state;
		private int chapter;
		private int stage;
		private int game;

		void Awake()
		{
			// This is fetched once here and toggled in RenderItem, so the button needs this
			// component or RenderItem fails.
			m_PressedEffect = actionButton.GetComponent<LetMeOutPressedEffect>();
			actionButton.onClick.AddListener(onGameSelected);
		}

		public void RenderItem(int chapter, int stage, int game, int starCount, GameCompleteState state)
		{
			this.chapter = chapter;
			this.stage = stage;
			this.game = game;
			this.state = state;

			for (int i = 0; i < stars.Count; i++) {
				// Star images with an index below starCount are shown: with three images and
				// starCount 2, the first two show and the third hides.
				var starState = i < starCount;
				// SetActive is only called when the visibility actually changes.
				if (stars[i].gameObject.activeSelf != starState) {
					stars[i].gameObject.SetActive(i < starCount);
				}
			}

			// The game index is zero-based, so game 0 is labelled "1".
			gameNumber.text = (game + 1).ToString();
			gameNumber.color = gameNumberColor(state);
			background.sprite = bgSprite(state);
			// Games still in the future_play state get no press effect.
			m_PressedEffect.enabled = state != GameCompleteState.future_play;

			mUpdateSpriteState();
		}

		void mUpdateSpriteState()
		{
			// A new SpriteState replaces the button's whole set, so for future_play the pressed
			// sprite is left unset.
			var spriteState = new SpriteState();
			if (state == GameCompleteState.played) {
				spriteState.pressedSprite = UGUIAtlasSpriteLoader.Instance.Load("game_selection_played_pressed", "GameSelection");
			}
			if (state == GameCompleteState.playing) {
				spriteState.pressedSprite = UGUIAtlasSpriteLoader.Instance.Load("game_selection_playing_pressed", "GameSelection");
			}
			actionButton.spriteState = spriteState;
		}

		Sprite bgSprite(GameCompleteState state)
		{
			switch (state) {
			case GameCompleteState.played:
				return UGUIAtlasSpriteLoader.Instance.Load("game_selection_played", "GameSelection");
			case GameCompleteState.playing:
				return UGUIAtlasSpriteLoader.Instance.Load("game_selection_playing", "GameSelection");
			case GameCompleteState.future_play:
				return UGUIAtlasSpriteLoader.Instance.Load("game_selection_not_play", "GameSelection");
			default:
				return null;
			}
		}

		Color gameNumberColor(GameCompleteState state)
		{
			switch (state) {
			case GameCompleteState.played:
				return new Color(3 / 255f, 88 / 255f, 181 / 255f);
			case GameCompleteState.playing:
				return new Color(155 / 255f, 0 / 255f, 141 / 255f);
			case GameCompleteState.future_play:
				return new Color(113 / 255f, 100 / 255f, 124 / 255f);
			default:
				return new Color(113 / 255f, 100 / 255f, 124 / 255f); 
			}
		}

		void onGameSelected()
		{
			// Clicks on games that cannot be played return here, before the click sound plays.
			if (!LetMeOutGameSelectionDataManager.Instance.CanPlayGame(chapter, stage, game)) {
				return;
			}

			LetMeOutSoundPlayer.PlayButtonClick();

			PlayingManager.getInstance().chapter = chapter;
			PlayingManager.getInstance().stage = stage;
			PlayingManager.getInstance().game = game;

			var board = LetMeOutPuzzleDataLoader.Instance.GetBoard(chapter, stage, game);

			var gameView = WindowManagerV2.ShowView("LetMeOutGamingView", WindowManagerV2.NormalWindowDistance);
			gameView.transform.Find("gameArea").GetComponent<VehiclesLayout>().InitWithLayoutString(board);
		}
	}
}
