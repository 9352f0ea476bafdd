/*
 * Plain data for one stage: index, game count, current game, completion state.
 */
using UnityEngine;

namespace LetMeOut {
public class LetMeOutStageModel {
    public int StageIndex;
    public int TotalGames;
    public int CurrentGame;
    public StageCompleteState State;
}
}
