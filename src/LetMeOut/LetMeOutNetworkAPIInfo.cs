/*
 * Identical progress states for games and stages: future_play, played and playing.
 */
using UnityEngine;

namespace LetMeOut {
    public enum GameCompleteState {
        future_play,
        played,
        playing,
    }

    public enum StageCompleteState {
        future_play,
        played,
        playing,
    }

}
