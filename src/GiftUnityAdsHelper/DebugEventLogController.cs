using UnityEngine;
using UnityEngine.UI;

namespace GiftUnityAdsHelper
{
    /// <summary>
    /// Making one opens the DebugEventLogView pop-up listing the ads debug log (GiftClientDebug makes one by name);
    /// its close button closes it.
    /// </summary>
    public class DebugEventLogController
    {
        const string ViewName = "DebugEventLogView";

        public DebugEventLogController()
        {
            GameObject view = WindowManagerV2.ShowPopUpView(ViewName);
            view.transform.Find("LogText").GetComponent<Text>().text = DebugEventLogManager.EventsText();
            view.transform.Find("CloseButton").GetComponent<Button>().onClick.AddListener(() =>
            {
                WindowManagerV2.CloseView(WindowManagerV2.PopUpWindowDistance);
            });
        }

        public static void ShowDebugView()
        {
            new DebugEventLogController();
        }
    }
}
