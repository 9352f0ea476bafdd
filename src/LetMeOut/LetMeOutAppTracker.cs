/*
 * Callbacks carrying chapter, stage and game numbers, plus an unlock-all notice.
 */
using UnityEngine;

namespace LetMeOut {
    public delegate void DidFindAppointGameHandler(int chapter, int stage, int game);
    public delegate void DidUnlockAllGames();

    
}
