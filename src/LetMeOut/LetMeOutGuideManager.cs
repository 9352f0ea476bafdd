/*
 * Runs a scripted, step-by-step tutorial for selected games and records in PlayerPrefs which games
 * have finished it. ShouldShowGuideOnCrtGame checks that the current game has a script and no
 * completion mark. BeginGuidingOnCrtGame parses that script into step models, and
 * GetCurrentGuideModel serves the step at crtStep. CompleteOneGuideStepOnCrtGame advances crtStep
 * and writes the mark after the last step. The current chapter, stage and game are read from
 * PlayingManager.instance on every call.
 */
using UnityEngine;
using System.Collections.Generic;
namespace LetMeOut
{
    public class LetMeOutGuideModel
    { 
        public int vId;
        public int vMove;
    }
    public class LetMeOutGuideManager: MonoSingleton<LetMeOutGuideManager>
    {
        /// <summary>
        /// Index into crtGameGuideModelsArr of the step being shown. It equals the list count once
        /// all steps are done.
        /// </summary>
        int crtStep;
        private List<string> guideConfigArr = new List<string>();
        private List<LetMeOutGuideModel> crtGameGuideModelsArr = new List<LetMeOutGuideModel>();
        void Start()
        {
            // Each entry is a space-separated list of steps, and each step is two comma-separated
            // integers. Until Start runs the list is empty, so every lookup finds no config.
            guideConfigArr.Add("1,2 3,-1 2,4");
            guideConfigArr.Add("1,2 3,-1 2,4");
        }

        #region GetCurrentGuideModel
        public LetMeOutGuideModel GetCurrentGuideModel()
        {
            LetMeOutGuideModel guideModel = null;
            if (crtStep < crtGameGuideModelsArr.Count)
            {
                guideModel = crtGameGuideModelsArr[crtStep];
            }
            return guideModel;
        }
        #endregion

        /// <summary>
        /// Maps the current game to a config entry: game 0 uses entry 0, game 4 uses entry 1. Any
        /// other game gets 100, which is past the end of the list, so callers treat that game as
        /// having no guide.
        /// </summary>
        int getGuideConfigIndexWithGame()
        { 
            if(PlayingManager.instance.game == 0){

                return 0;
            }else if(PlayingManager.instance.game == 4){

                return 1;
            }

            return 100;
        }

        #region IsCurrentGameDuringGuiding
        public bool IsCurrentGameDuringGuiding()
        {
            return crtStep < crtGameGuideModelsArr.Count;
        }
        #endregion

        #region ShouldShowGuideOnCrtGame
        public bool ShouldShowGuideOnCrtGame()
        {
            int configIndex = getGuideConfigIndexWithGame();
            if(configIndex < guideConfigArr.Count)
            {
                // The three numbers are joined without separators; for example, chapter 1, stage
                // 2, game 0 gives "LetMeOutGuide120".
                string singleKey = PlayingManager.instance.chapter.ToString() + PlayingManager.instance.stage.ToString() + PlayingManager.instance.game.ToString();
                string key = "LetMeOutGuide" + singleKey; 
                string val = PlayerPrefs.GetString(key, string.Empty);
                // Any stored non-empty value marks the guide as done, not only "Completed".
                return val.Length == 0;
            }
            return false;
        }
        #endregion

        #region BeginGuidingOnCrtGame
        public void BeginGuidingOnCrtGame()
        {
            // The counter and list are reset first, so a game without a config ends with an empty
            // list and IsCurrentGameDuringGuiding returns false.
            crtStep = 0;
            crtGameGuideModelsArr.Clear();
            int configIndex = getGuideConfigIndexWithGame();
            if (configIndex < guideConfigArr.Count)
            {
                string configStr = guideConfigArr[configIndex];
                string[] guideStepArr = configStr.Split(' ');
                for(int i = 0; i < guideStepArr.Length; i++)
                {
                    // "1,2 3,-1 2,4" yields three models: (1,2), (3,-1) and (2,4). A step missing
                    // its second number, or holding a non-integer, throws here.
                    string[] indexStr = guideStepArr[i].Split(',');
                    LetMeOutGuideModel guideModel = new LetMeOutGuideModel();
                    guideModel.vId = int.Parse(indexStr[0]); 
                    guideModel.vMove = int.Parse(indexStr[1]);
                    crtGameGuideModelsArr.Add(guideModel);
                }
            }
        }
        #endregion

        #region CompleteOneGuideStepOnCrtGame
        public void CompleteOneGuideStepOnCrtGame()
        {
            crtStep++;
            // Equality means the mark is written exactly when the last step completes. Further
            // calls push crtStep past the count without writing again.
            if(crtGameGuideModelsArr.Count == crtStep)
            {
                string singleKey = PlayingManager.instance.chapter.ToString() + PlayingManager.instance.stage.ToString() + PlayingManager.instance.game.ToString();
                string key = "LetMeOutGuide" + singleKey;
                PlayerPrefs.SetString(key, "Completed");
                PlayerPrefs.Save(); 
            }
        }
        #endregion
    }
}
