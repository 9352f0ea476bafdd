using UnityEngine;

namespace LetMeOut
{
    /// <summary>
    /// The pressed look of a game cell's button; the cell switches it off while the game is locked.
    /// </summary>
    public class LetMeOutPressedEffect : MonoBehaviour
    {
    }
}
