/*
 * Drives the in-game screen of the parking puzzle. On Start it caches the VehiclesLayout under
 * "gameArea", wires the buttons, and starts coroutines for the cover fade, the music handoff, an
 * endless undo/redo button refresh and delayed tap handlers that hide the game dialog. The current
 * level is always read from PlayingManager.instance (chapter, stage, game), which also supplies
 * the move history and the isCarMoving flag that blocks restart and hint. Hints come from VIP
 * status, a free allowance from remote config counted in PlayerPrefs, or a hint choice view.
 * Remote config and PlayerPrefs counters also pace the remove-ads alert and the restart
 * interstitials.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using GiftClient;
using GiftAdsShow;
using GiftFireHoseNetwork;
using LetMeOutPurchase;

namespace LetMeOut
{
    public class ParkingGameUI : WindowViewController
    {
        [SerializeField]
        private Button homeButton;
        [SerializeField]
        private Button backButton;
        [SerializeField]
        private Text levelTxt;
        [SerializeField]
        private Button restartButton;
        [SerializeField]
        private Button hintButton;
        [SerializeField]
        private Button m_RetreatButton;
        [SerializeField]
        private Button m_AdvanceButton;
        [SerializeField]
        private Image m_Cover;

        private Coroutine m_HintCoroutine = null;

        private VehiclesLayout layout;
        /// <summary>
        /// Holds the running lighting loop so that ShowHintLightingAnimation can stop it before
        /// starting another; otherwise every uncover would add one more endless loop.
        /// </summary>
        private Coroutine m_HintLightingCoroutine = null;
        /// <summary>
        /// This field and m_HintVIPIcon are looked up lazily under the hint button by the first
        /// UpdateHintStatus call.
        /// </summary>
        private Text m_HintContentText;
        private GameObject m_HintVIPIcon;
        private FlowLightController m_FlowLight;
        /// <summary>
        /// PlayerPrefs key holding how many free hints were used; LeftFreeHintCount subtracts it
        /// from the remote allowance.
        /// </summary>
        private static string s_FreeHintCountKey = "letmeout_FreeHintCountKey";

        #region WindowViewController

        public override void ViewWillClose()
        {
			LetMeOutSoundPlayer.StopGameStart();
            LetMeOutSoundPlayer.PlayBGM();
        }

        public override void ViewDidDisappear(WindowViewInfo topView)
        {
			LetMeOutSoundPlayer.PlayBGM();
		}

        /// <summary>
        /// A view above this one has closed, for example the hint choice or remove-ads view. Music
        /// is silenced again, the lighting loop restarts, and the hint label is refreshed because
        /// VIP status or the free count may have changed.
        /// </summary>
        public override void ViewIsUncovered(WindowViewInfo closedView)
        {
            LetMeOutSoundPlayer.StopBGM(true);
            ShowHintLightingAnimation();
            UpdateHintStatus();
        }

        #endregion

        // Use this for initialization
        void Start()
        {
			// Cached for tap handling, undo/redo and the auto hint check; several other methods
			// look the layout up again through transform.Find.
			layout = transform.Find("gameArea").GetComponent<VehiclesLayout>();

            homeButton.onClick.AddListener(onHomeClicked);
            backButton.onClick.AddListener(onBackClicked);
            restartButton.onClick.AddListener(onRestartClicked);
            hintButton.onClick.AddListener(onHintBtnClicked);
            // The retreat button runs OnRedoButtonClick and the advance button runs
            // OnUndoButtonClick; _UpdateRetreatAndAdvanceStatus enables each from the matching
            // history list.
            m_RetreatButton.onClick.AddListener(OnRedoButtonClick);
            m_AdvanceButton.onClick.AddListener(OnUndoButtonClick);

			StartCoroutine(ShowAppearAnimation());
            StartCoroutine(StopBGM());
            StartCoroutine(CheckRetreatAndAdvanceStatus());
            StartCoroutine(AddHideGameDialogActions());

            showDelayHintAlertAfterStart();
            ShowHintLightingAnimation();
            UpdateHintStatus();
            
            PrefabPreloadUtils.PreloadView("LetMeOutSelectGameView", 0);

            // The game-enter and game-start records run one frame later, not inside Start.
            DoWorkingDelayAfterStart(delegate
            {
                GameInfosEnterGame();
                GameInfosRecordGameStart();
            });
        }

        System.Collections.IEnumerator AddHideGameDialogActions()
        {
            // Tap handlers are attached only after 0.1 s, so taps in that window do not hide the
            // dialog.
            yield return new WaitForSeconds(0.1f);

            // Assigning onClick replaces any handler set earlier on that listener instead of
            // adding one.
            CustomEventListener.Get(transform.Find("bg").gameObject).onClick = this.OnClickGameView;
            CustomEventListener.Get(transform.Find("gameArea").gameObject).onClick = this.OnClickGameView;
            CustomEventListener.Get(transform.Find("LetMeOutDialog").gameObject).onClick = this.OnClickGameView;
        }

        IEnumerator StopBGM()
        {
            yield return new WaitForSeconds(0.1f);

            LetMeOutSoundPlayer.StopBGM(true);
			// Example: with music allowed, the game-start sound plays about 0.6 s after the call;
			// with music off, after about 0.1 s.
			float delay = LetMeOutSoundPlayer.CanPlayBGM ? 0.5f : 0;
            
			yield return new WaitForSeconds(delay);
            LetMeOutSoundPlayer.PlayGameStart();
        }

        /// <summary>
        /// Plays the gaming view appear animation.
        /// Called externally after the gaming view is shown.
        /// </summary>
        public void GamingViewAppearAnimation()
        {
            StartCoroutine(ShowAppearAnimation());
        }

        IEnumerator ShowAppearAnimation()
        {
            // The cover becomes fully opaque at once while its RGB is kept. One frame later it is
            // moved to last sibling so it draws above its siblings, then it fades to clear over
            // 0.25 s.
            m_Cover.color = new Color(m_Cover.color.r, m_Cover.color.g, m_Cover.color.b, 1.0f);
            yield return null;

            m_Cover.transform.SetAsLastSibling();
            m_Cover.DOFade(0f, 0.25f);
        }

        private void OnClickGameView(GameObject go)
        {
            this.layout.HideGameDialog();
        }

        void onHomeClicked()
        {
            LetMeOutSoundPlayer.PlayButtonClick();

            // A played game left for home is counted as failed; DidGamePlayed decides whether it
            // counts.
            WindowManagerV2.CloseToView("LetMeOutHomeView");
            if (this.GameInfosDidGamePlayed())
            {
                this.GameInfosRecordGameFailed();
            }
        }

        void onBackClicked()
        {
            LetMeOutSoundPlayer.PlayButtonClick();

            WindowManagerV2.CloseView();
            GiftNotificationCenter.Instance.PostNotification(NotificationConst.BackToGameSelection);

            // If the selection view is not in the window stack (index below 0), it is rebuilt. The
            // first two entries of WillPlayGameInfo are passed to FillGames.
            if (WindowManagerV2.GetViewIndex("LetMeOutSelectGameView") < 0)
            {
                int[] managerInfo = Singleton<LetMeOutGameSelectionDataManager>.Instance.WillPlayGameInfo();
                GameObject selectionObj = WindowManagerV2.ShowView("LetMeOutSelectGameView", WindowManagerV2.NormalWindowDistance, true);
                LetMeOutGameSelectionView selectionView = selectionObj.GetComponent<LetMeOutGameSelectionView>();
                selectionView.FillGames(managerInfo[0], managerInfo[1]);
            }

            if (this.GameInfosDidGamePlayed())
            {
                this.GameInfosRecordGameFailed();
            }
        }

        public void onNextRoundClicked()
        {
            // The values are copied into locals, so the ad callback enters the game that
            // PlayingManager held when the button was clicked.
            int chapter = PlayingManager.instance.chapter;
            int stage = PlayingManager.instance.stage;
            int game = PlayingManager.instance.game;

            if(MonoSingleton<PurchaseManager>.Instance.Is_Vip)
            {
                EnterNextGame(chapter, stage, game);
            }
            else
            {
                int totalGameIndex = Singleton<LetMeOutGameSelectionDataManager>.Instance.TotalGameIndex(chapter, stage, game);
                // The callback ignores the success flag, so the next game is entered whether or
                // not the ad showed.
                Singleton<GiftAdsShowManager>.Instance.ShowAdAfterFinishStage("finish_stage", totalGameIndex, delegate(bool success)
                {
                    EnterNextGame(chapter, stage, game);
                });
            }
        }

        /// <summary>
        /// Loads the board string for the given game, clears the layout (with false, where restart
        /// passes true) and rebuilds it. It then replays the entry effects that Start runs, plus
        /// the delayed remove-ads check, which runs only on this path.
        /// </summary>
        private void EnterNextGame(int chapter, int stage, int game)
        {
            string board = Singleton<LetMeOutPuzzleDataLoader>.Instance.GetBoard(chapter, stage, game);
            transform.Find("gameArea").GetComponent<VehiclesLayout>().clear(false);
            transform.Find("gameArea").GetComponent<VehiclesLayout>().InitWithLayoutString(board);

            StartCoroutine(this.ShowAppearAnimation());
            StartCoroutine(this.ShowRemoveAdsDelay());
            StartCoroutine(this.StopBGM());
            this.showDelayHintAlertAfterStart();
            this.GameInfosEnterGame();
            this.GameInfosRecordGameStart();
        }

        void onRestartClicked()
        {
            // Restart is ignored while a car is moving.
            if (PlayingManager.instance.isCarMoving)
            {
                return;
            }

            LetMeOutSoundPlayer.PlayButtonClick();
			
            transform.Find("gameArea").GetComponent<VehiclesLayout>().clear(true);
            ShowInterstitialAfterClickRestart();

            // A restart counts as a failure of the current attempt followed by a fresh start.
            this.GameInfosRecordGameFailed();
            this.GameInfosRecordGameStart();

            string chapterName = Singleton<LetMeOutGameSelectionDataManager>.Instance.ChapterName(PlayingManager.instance.chapter);
            // Example: chapter name Easy and stage 2 give the label Easy_Stage2.
            string gameStageStr = chapterName + "_Stage" + PlayingManager.instance.stage;
            Singleton<EventLogger>.Instance.LogEvent("game_replacement", "times", gameStageStr);
        }

        void onHintBtnClicked()
        {
            if (PlayingManager.instance.isCarMoving)
            {
                return;
            }

			LetMeOutSoundPlayer.PlayButtonClick();

			// VIP players run the solver directly, others use a free hint if one is left, and
			// otherwise they get the hint choice view. The label refresh afterwards already sees
			// the count that UseFreeHint incremented.
			if(MonoSingleton<PurchaseManager>.Instance.Is_Vip)
            {
				StartCoroutine(mPlayHint("game_hint"));
			}
			else if(HasFreeHint())
            {
				UseFreeHint();
			}
            else
            {
				mShowHintAlert("game_hint");
			}
			UpdateHintStatus();
		}

        /// <summary>
        /// Refreshes once, waits 0.05 s, then refreshes every second frame for as long as the
        /// component's coroutines keep running.
        /// </summary>
        private IEnumerator CheckRetreatAndAdvanceStatus()
        {
            _UpdateRetreatAndAdvanceStatus();
            yield return new WaitForSeconds(0.05f);
            while (true)
            {
                yield return null;
                _UpdateRetreatAndAdvanceStatus();
                yield return null;
            }
        }

        private void _UpdateRetreatAndAdvanceStatus()
        {
            bool needRetreatBtn = PlayingManager.instance.MoveHistory.GetLatestRedoStep() != null;
            m_RetreatButton.interactable = needRetreatBtn;
            
            bool needAdvanceBtn = PlayingManager.instance.MoveHistory.GetLatestUndoStep() != null;
            m_AdvanceButton.interactable = needAdvanceBtn;
        }

        private void OnRedoButtonClick()
        {
            LetMeOutSoundPlayer.PlayButtonClick();

            LetMeOutMoveHistoryStep step = PlayingManager.instance.MoveHistory.GetLatestRedoStep();
            if (step == null)
            {
                return;
            }

            // The latest redo step is applied with its move negated, e.g. a stored +2 moves the
            // car by -2. The step then moves from the redo list to the undo list with its original
            // value.
            LetMeOutHintMoveAction action = new LetMeOutHintMoveAction();
            action.carId = step.Car;
            action.moveStep = -step.MoveStep;
            layout.ExecuteUndoRedoMove(action);
            PlayingManager.instance.MoveHistory.RemoveLatestRedoStep();
            PlayingManager.instance.MoveHistory.AddUndoStep(step.Car, step.MoveStep);

			Singleton<EventLogger>.Instance.LogEvent("click_redo");
            GiftFireHoseNetwork.MonoSingleton<GiftFireHoseTrack>.Instance.LogBehaviorEvent("click_redo");
        }

        private void OnUndoButtonClick()
        {
            LetMeOutSoundPlayer.PlayButtonClick();

            LetMeOutMoveHistoryStep step = PlayingManager.instance.MoveHistory.GetLatestUndoStep();
            if (step == null)
            {
                return;
            }

            // The undo step is applied with its stored sign and then moves to the redo list, the
            // mirror of OnRedoButtonClick.
            LetMeOutHintMoveAction action = new LetMeOutHintMoveAction();
            action.carId = step.Car;
            action.moveStep = step.MoveStep;
            layout.ExecuteUndoRedoMove(action);
            PlayingManager.instance.MoveHistory.RemoveLatestUndoStep();
            PlayingManager.instance.MoveHistory.AddRedoStep(step.Car, step.MoveStep);

			Singleton<EventLogger>.Instance.LogEvent("click_undo");
            GiftFireHoseNetwork.MonoSingleton<GiftFireHoseTrack>.Instance.LogBehaviorEvent("click_undo");
		}

		/// <summary>
		/// Counts levels between remove-ads alerts in PlayerPrefs; VIP players and a missing remote
		/// config leave the counter alone. Example: frequency 3 and a stored 2 give 3, so the alert
		/// shows and 0 is stored. If misc_config is null or the frequency is 0 or less, nothing is
		/// counted.
		/// </summary>
		private void ShowRemoveAdsAlertIfNeed()
        {
            if(MonoSingleton<PurchaseManager>.Instance.Is_Vip)
                return;

            string preferencesKey = "LetMeOut_LevelCountAfterLastShow";
            int levelCountAfterLastShow = PlayerPrefs.GetInt(preferencesKey, 0);

            if (Singleton<GiftConfigCache>.Instance.RemoteConfig == null)
                return;

            GiftMiscConfig miscConfig = Singleton<GiftConfigCache>.Instance.RemoteConfig.misc_config;
            if (miscConfig != null)
            {
                if (miscConfig.show_noads_frequence > 0)
                {
                    ++levelCountAfterLastShow;
                    if (levelCountAfterLastShow >= miscConfig.show_noads_frequence)
                    {
                        WindowManagerV2.ShowView("LetMeOutRemoveAdsAlert", WindowManagerV2.NormalWindowDistance, false);
                        levelCountAfterLastShow = 0;
                    }

                    PlayerPrefs.SetInt(preferencesKey, levelCountAfterLastShow);
                    PlayerPrefs.Save();
                }
            }
        }

        private IEnumerator ShowRemoveAdsDelay()
        {
            yield return new WaitForSeconds(0.5f);

            ShowRemoveAdsAlertIfNeed();
        }

        /// <summary>
        /// After a restart, shows an interstitial once every guard passes: not VIP, the config
        /// chain present, an ad ready, the switcher enabled and the level at or above
        /// game_level_limit.
        /// </summary>
        private void ShowInterstitialAfterClickRestart()
        {
            if (MonoSingleton<PurchaseManager>.Instance.Is_Vip)
                return;

            if (Singleton<GiftConfigCache>.Instance.RemoteConfig == null)
                return;
            if (Singleton<GiftConfigCache>.Instance.RemoteConfig.switchers_config == null)
                return;
            if (Singleton<GiftConfigCache>.Instance.RemoteConfig.switchers_config.click_replacement == null)
                return;

            // Returning here leaves the rotation index unchanged, so an unready ad does not use up
            // a slot.
            if (!GiftInterstitialAds.GiftInterstitialHelper.Instance.IsInterstitialReady("global"))
                return;

            LetMeOutGameSelectionDataManager dataManager = Singleton<LetMeOutGameSelectionDataManager>.Instance;
            int level = dataManager.TotalGameIndex(PlayingManager.instance.chapter, PlayingManager.instance.stage, PlayingManager.instance.game);
            LetMeOutRestartInterstitialSwitcher switcher = Singleton<GiftConfigCache>.Instance.RemoteConfig.switchers_config.click_replacement;

            if (!switcher.enable || level < switcher.game_level_limit)
                return;

            string displayOrder = switcher.display_order;
            if (string.IsNullOrEmpty(displayOrder))
                return;

            string preferenceKey = "LetMeOut_ShowInterstitialAfterClickRestartKey";
            int order = PlayerPrefs.GetInt(preferenceKey, 0);
            // display_order is a comma list of slots cycled through a PlayerPrefs index. An empty
            // slot shows nothing but still advances the index. Example with "a,,a": index 1 skips,
            // index 2 shows, and index 3 then wraps to 0 on the next call.
            string[] arr = displayOrder.Split(new string[]{","}, StringSplitOptions.None);
            if (order >= arr.Length)
                order = 0;

            string type = arr[order];
            if (!string.IsNullOrEmpty(type)) {
                // Handlers are set before ShowInterstitial so that clicks and impressions of this
                // ad are logged with the replacement names.
                GiftInterstitialAds.GiftInterstitialHelper.Instance.SetInterstitialDidClickHandler(this.InterstitialDidClickHandler);
                GiftInterstitialAds.GiftInterstitialHelper.Instance.SetInterstitialDidImpressionHandler(this.InterstitialDidImpressionHandler);
                GiftInterstitialAds.GiftInterstitialHelper.Instance.ShowInterstitial("letmeout_click_replacement", 
                                                                                     "global");
            }

            ++order;
            PlayerPrefs.SetInt(preferenceKey, order);
            PlayerPrefs.Save();
        }

        #region GiftInterstitial

        private void InterstitialDidClickHandler(string platform, string placementKey, string placementId)
        {
            // Example: platform p gives the action click_replacement_p.
            string action = string.Format("click_replacement_{0}", platform);
            Singleton<EventLogger>.Instance.LogEvent("interstitial_action", "action ", action);
        }

        private void InterstitialDidImpressionHandler(string platform, string placementKey, string placementId)
        {
            string keyinfo = string.Format("replacement_{0}_{1}", platform, placementId);
            Singleton<EventLogger>.Instance.LogEvent("interstitial_register", "keyinfo", keyinfo);
        }

        #endregion

        public void DoWorkingDelayAfterStart(Action work)
        {
            StartCoroutine(_DoWorkingDelayAfterStart(work));
        }

        /// <summary>
        /// Runs the work one frame later; a null action is skipped.
        /// </summary>
        private IEnumerator _DoWorkingDelayAfterStart(Action work)
        {
            yield return null;
            if (work != null)
            {
                work();
            }
        }

        #region LetMeOutGamePlayInfos

        /// <summary>
        /// These wrappers always pass the level PlayingManager holds at call time.
        /// </summary>
        public void GameInfosEnterGame()
        {
            LetMeOutGamePlayInfos.EnterGame(PlayingManager.instance.chapter, PlayingManager.instance.stage, PlayingManager.instance.game);
        }

        public bool GameInfosDidGamePlayed()
        {
            return LetMeOutGamePlayInfos.DidGamePlayed(PlayingManager.instance.chapter, PlayingManager.instance.stage, PlayingManager.instance.game);
        }

        public void GameInfosRecordGameStart()
        {
            LetMeOutGamePlayInfos.RecordGameStart(PlayingManager.instance.chapter, PlayingManager.instance.stage, PlayingManager.instance.game);
        }

        public void GameInfosRecordGameFailed()
        {
            LetMeOutGamePlayInfos.RecordGameFailed(PlayingManager.instance.chapter, PlayingManager.instance.stage, PlayingManager.instance.game);
        }

        #endregion

        #region Play Hint

        /// <summary>
        /// Waits a frame, then serializes each vehicle with ToString, joins them with spaces and
        /// asks the solver for a move chain. Time.timeScale is zeroed for the call and then set
        /// back to its previous value, so a paused or slowed scale survives. After one more frame
        /// the chain is played and the hint button is locked for its length.
        /// </summary>
        private IEnumerator mPlayHint(string triggerScenario)
        {
            yield return null;
            
            VehiclesLayout layout = transform.Find("gameArea").GetComponent<VehiclesLayout>();
            List<string> layoutInfos = layout.ParkingLot.vehicles.ConvertAll<string>(delegate(VehicleModel car)
            {
                return car.ToString();
            });
            
            float currentScale = Time.timeScale;
            Time.timeScale = 0;
            LetMeOutHintMoveAction moveAction = LetMeOutHintFixer.ResolveCurrentPuzzle(string.Join(" ", layoutInfos.ToArray()), 3);
            Time.timeScale = currentScale;

            yield return null;
            layout.ExecuteHintMove(moveAction);

            this.disableHintWhenPlayingHint(moveAction);
            Singleton<EventLogger>.Instance.LogEvent("use_hint", "times", triggerScenario);
            Singleton<EventLogger>.Instance.OnGameUse("letmeout_hint", 1, 0);
        }

        /// <summary>
        /// The lock lasts 0.5 s per move in the chain, e.g. three linked moves give 1.5 s. A null
        /// chain gives 0 s.
        /// </summary>
        private void disableHintWhenPlayingHint(LetMeOutHintMoveAction hintAction)
        {
            hintButton.interactable = false;
            LetMeOutHintMoveAction action = hintAction;
            float delay = 0;
            while (action != null)
            {
                delay += 0.5f;
                action = action.nextMove;
            }
            
            StartCoroutine(enableHintButtonAfterPlayedHint(delay));
        }
        
        private IEnumerator enableHintButtonAfterPlayedHint(float delay)
        {
            yield return new WaitForSeconds(delay);
            hintButton.interactable = true;
        }

        private bool HasFreeHint()
        {
            return LeftFreeHintCount() > 0;
        }

        /// <summary>
        /// Allowance minus used count. Example: allowance 3 and 1 used give 2. It is 0 without
        /// remote config or with an allowance of 0 or less, and negative if more have been used
        /// than the allowance.
        /// </summary>
        private int LeftFreeHintCount()
        {
            GiftRemoteConfig remoteConfig = Singleton<GiftConfigCache>.Instance.RemoteConfig;
            if (remoteConfig != null)
            {
                GiftMiscConfig miscConfig = remoteConfig.misc_config;
                if (miscConfig != null)
                {
                    if (miscConfig.new_user_free_hint > 0)
                    {
                        int count = PlayerPrefs.GetInt(s_FreeHintCountKey, 0);
                        return miscConfig.new_user_free_hint - count;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// The count is incremented at once, while the hint coroutine starts playing only a frame
        /// later.
        /// </summary>
        private void UseFreeHint()
        {
            if (!this.HasFreeHint())
            {
                return;
            }

            StartCoroutine(mPlayHint("free_hint"));

            int count = PlayerPrefs.GetInt(s_FreeHintCountKey, 0);
            ++count;
            PlayerPrefs.SetInt(s_FreeHintCountKey, count);
        }

        #region LetMeOutHintAlert

        private void showDelayHintAlertAfterStart()
        {
        }

        /// <summary>
        /// After the delay, shows the choice view with the window_hint scenario, but only for
        /// non-VIP players when ShouldShowHintAlertAuto agrees.
        /// </summary>
        private IEnumerator showHintAlertAfter(float time)
        {
            yield return new WaitForSeconds(time);

			if(!MonoSingleton<PurchaseManager>.Instance.Is_Vip)
            {
                if (ShouldShowHintAlertAuto())
                {
                    mShowHintAlert("window_hint");

                    Singleton<EventLogger>.Instance.LogEvent("show_use_hint");
                }
            }
        }

        private bool ShouldShowHintAlertAuto()
        {
            WindowViewInfo topView = WindowManagerV2.GetTopView();
            // A null top view counts as being outside the game view.
            bool isOutOfGamingView = (topView == null ? true : topView.Name != "LetMeOutGamingView");
            bool isCarMoving = PlayingManager.instance.isCarMoving;
            bool clearedObstacle = (layout != null) && layout.DidClearedObstacle();
            return !(isOutOfGamingView || isCarMoving || clearedObstacle);
        }

        

        /// <summary>
        /// Opens the hint choice view. Its result callback closes the top view and plays a hint
        /// only when the result is true.
        /// </summary>
        private void mShowHintAlert(string scenario)
        {
            GameObject viewObject = WindowManagerV2.ShowView("LetMeOutHintChoiceView", WindowManagerV2.NormalWindowDistance, false);
            LetMeOutHintView view = viewObject.GetComponent<LetMeOutHintView>();
            view.scenario = scenario;

            view.HintAlertResult = delegate(bool result)
            {
                WindowManagerV2.CloseView();
                
                if (result)
                {
                    StartCoroutine(mPlayHint("windown_hint"));
                }
            };
        }

        #endregion

        #endregion

        #region ShowHintLighting

        private void ShowHintLightingAnimation()
        {
            if (m_HintLightingCoroutine != null)
            {
                StopCoroutine(m_HintLightingCoroutine);
            }

            m_HintLightingCoroutine = StartCoroutine(_ShowHintLightingAnimation());
        }

        /// <summary>
        /// Hides the light, waits a frame, kills the light's tweens and stops the flow. The gap
        /// between cycles defaults to 3 s. If remote config exists but misc_config is null or
        /// show_hint_time is 0 or less, the coroutine ends with the light hidden.
        /// </summary>
        private IEnumerator _ShowHintLightingAnimation()
        {
            Image lighting = hintButton.transform.Find("container").Find("light").GetComponent<Image>();
            lighting.color = new Color(lighting.color.r, lighting.color.g, lighting.color.b, 0f);
            yield return null;

            lighting.DOKill();

            if (m_FlowLight == null)
            {
                m_FlowLight = hintButton.GetComponent<FlowLightController>();
            }
            m_FlowLight.StopFlow();

            float duration = 3;
            GiftRemoteConfig remoteConfig = Singleton<GiftConfigCache>.Instance.RemoteConfig;
            if (remoteConfig != null)
            {
                GiftMiscConfig config = remoteConfig.misc_config;
                if (config != null && config.show_hint_time > 0)
                {
                    duration = config.show_hint_time;
                }
                else
                {
                    yield break;
                }
            }

            // One cycle is 0.6 s of flow, two 0.15 s fade in/out blinks and an event log, then the
            // gap. Example: a gap of 3 s gives a 4.2 s cycle.
            while (true)
            {
                m_FlowLight.RestartFlow();

                yield return new WaitForSeconds(0.6f);

                m_FlowLight.StopFlow();

                float time = 0.15f;
                lighting.DOFade(1f, time);
                yield return new WaitForSeconds(time);
                lighting.DOFade(0, time);

                yield return new WaitForSeconds(time);
                lighting.DOFade(1f, time);
                yield return new WaitForSeconds(time);
                lighting.DOFade(0, time);
                yield return new WaitForSeconds(time);

                Singleton<EventLogger>.Instance.LogEvent("show_user_hint");
                GiftFireHoseNetwork.MonoSingleton<GiftFireHoseTrack>.Instance.LogBehaviorEvent("show_user_hint");

                yield return new WaitForSeconds(duration);
            }
        }

        #region UpdateHintStatus

        /// <summary>
        /// Finds the label and VIP icon lazily and shows the icon only for VIP. The label reads
        /// "Hint" at size 12 with no free hint left, "Max" at size 12 for VIP, and "x N" at size 14
        /// otherwise, e.g. "x 2".
        /// </summary>
        private void UpdateHintStatus()
        {
            if (m_HintContentText == null)
            {
                m_HintContentText = hintButton.transform.Find("container").Find("content").GetComponent<Text>();
            }

            if (m_HintVIPIcon == null)
            {
                m_HintVIPIcon = hintButton.transform.Find("container").Find("vipIcon").gameObject;
            }

            m_HintVIPIcon.SetActive(MonoSingleton<PurchaseManager>.Instance.Is_Vip);

            if (!MonoSingleton<PurchaseManager>.Instance.Is_Vip && !HasFreeHint())
            {
                m_HintContentText.fontSize = 12;
                m_HintContentText.text = "Hint";
            }
            else if (MonoSingleton<PurchaseManager>.Instance.Is_Vip)
            {
                m_HintContentText.fontSize = 12;
                m_HintContentText.text = "Max";
            }
            else if (HasFreeHint())
            {
                m_HintContentText.fontSize = 14;
                m_HintContentText.text = "x " + LeftFreeHintCount();
            }
        }

        #endregion
        #endregion
    }
}
