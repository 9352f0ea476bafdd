/*
 * Serves each puzzle's board string and minimum move count, looked up by chapter, stage and game.
 * A request maps its coordinates to a global game index. On a cache miss it reads five consecutive
 * puzzles from a text asset, parses them with LitJson and caches each one under its own index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using LitJson;

namespace LetMeOut {
public class LetMeOutPuzzleDataLoader : Singleton<LetMeOutPuzzleDataLoader> {
    private TextAsset puzzleAsset;
    private Dictionary<int,LetMeOutPuzzleModel> puzzleDataCache = new Dictionary<int, LetMeOutPuzzleModel>();

    #region data model
    /// <summary>
    /// Field names match the JSON keys that JsonMapper fills.
    /// </summary>
    private class LetMeOutPuzzleModel {
        public string board;
        public string solvedBoard;
        public int index;
        public int minMove;
    }
    #endregion

    /// <summary>
    /// Optional, because loadPuzzleModels also loads the asset while it is null.
    /// </summary>
    public void LoadPuzzelDataAsset() {
        if (puzzleAsset == null) {
            puzzleAsset = Resources.Load<TextAsset>("Puzzles/parking_escape_puzzles1");
        }
    }

    #region methods
    public int GetMinMove(int chapter, int stage, int game) {
        LetMeOutPuzzleModel model = GetPuzzleModel (chapter, stage, game);
        if (model == null) {
            // Fallback when no puzzle is found; GetBoard returns an empty string in that case.
            return 29;
        } else {
            return model.minMove;
        }
    }

    public string GetBoard(int chapter, int stage, int game) {
        LetMeOutPuzzleModel model = GetPuzzleModel (chapter, stage, game);
        if (model == null) {
            return string.Empty;
        } else {
            return model.board;
        }
    }

    private LetMeOutPuzzleModel GetPuzzleModel(int chapter, int stage, int game) {
        int totalGameIndex = Singleton<LetMeOutGameSelectionDataManager>.Instance.TotalGameIndex (chapter, stage, game);
        if (this.puzzleDataCache.ContainsKey(totalGameIndex)) {
            return this.puzzleDataCache[totalGameIndex];
        }

        // A miss caches five puzzles from this index on, so the next four lookups hit the cache.
        var puzzleModels = loadPuzzleModels (totalGameIndex, 5);

        if (puzzleModels.Count == 0) {
            return null;
        }

        for (int i = 0; i < puzzleModels.Count; ++i) {
            var model = puzzleModels [i];
            this.puzzleDataCache [totalGameIndex + i] = model;
        }
        return puzzleModels [0];
    }

    private List<LetMeOutPuzzleModel> loadPuzzleModels(int startGameIndex, int count) {
        if (puzzleAsset == null) {
            puzzleAsset = Resources.Load<TextAsset>("Puzzles/parking_escape_puzzles1");
        }

        int totalRow = count;
        int linesPerGame = 6;
        int startLineAt = 3;
        int startLine = startLineAt + startGameIndex * linesPerGame;
        int endLine = startLine + totalRow * linesPerGame - 1;
        List<LetMeOutPuzzleModel> puzzleModels = new List<LetMeOutPuzzleModel> ();
        using (StreamReader sr = new StreamReader(new MemoryStream(puzzleAsset.bytes))) {
            string line = string.Empty;
            int currLineIndex = 1;
            StringBuilder sb = null;
            // Stops at endLine or at end of file, so a batch near the end has fewer models.
            while (line != null && currLineIndex <= endLine) {
                line = sr.ReadLine();
                if (line != null && currLineIndex >= startLine) {
                    bool isGameEnd = false;
                    // A { starts an entry. A line containing }, ends it and becomes a bare } so
                    // the text parses without the comma. Lines before the first { are dropped
                    // because sb is null.
                    if (line.Contains("{")) {
                        sb = new StringBuilder();
                    }
                    if (line.Contains("},")) {
                        line = "}\n";
                        isGameEnd = true;
                    }
                    if (sb != null) {
                        sb.Append (line);    
                    }
                    if (isGameEnd) {
                        puzzleModels.Add(puzzleModel(sb.ToString()));
                        sb = null;
                    }

                }
                currLineIndex += 1;
            }
        }
        return puzzleModels;
    }

    private LetMeOutPuzzleModel puzzleModel(string jsonString) {
        return JsonMapper.ToObject<LetMeOutPuzzleModel> (jsonString);
    }
    #endregion
}
}
