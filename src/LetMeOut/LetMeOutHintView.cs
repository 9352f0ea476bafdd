using System;
using UnityEngine;

namespace LetMeOut
{
    /// <summary>
    /// The hint offer: HintAlertResult gets true when the player accepts, false when the view is closed.
    /// </summary>
    public class LetMeOutHintView : WindowViewController
    {
        public string scenario;
        public Action<bool> HintAlertResult;
    }
}
