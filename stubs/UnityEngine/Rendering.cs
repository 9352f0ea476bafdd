// Stand-in for Unity's Canvas, CanvasGroup, Animator, IMGUI (GUI.Button), RectTransformUtility, WWW and the scene manager.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
    }

    public sealed class Canvas : Behaviour
    {
        [SerializeField] public RenderMode renderMode;
        [SerializeField] public int sortingOrder;
        [SerializeField] public float planeDistance = 100;
        public Camera worldCamera;
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] public bool blocksRaycasts = true;
        [SerializeField] public bool interactable = true;
        [SerializeField] public float alpha = 1;
    }

    public class Animator : Behaviour { }

    public static class RectTransformUtility
    {
        /// <summary>Screen points are canvas units with the origin at the bottom left; the canvas is centred on the screen.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = rect.position, scale = rect.lossyScale;
            float x = screenPoint.x - Screen.width / 2f - world.x, y = screenPoint.y - Screen.height / 2f - world.y;
            localPoint = new Vector2(scale.x == 0 ? 0 : x / scale.x, scale.y == 0 ? 0 : y / scale.y);
            return true;
        }
    }

    /// <summary>IMGUI: the buttons drawn in the last frame, and a click the player queued for one of them by label.</summary>
    public static class GUI
    {
        static readonly List<string> drawing = new List<string>();

        public static List<string> ButtonsDrawn = new List<string>();
        public static string PendingClick;

        internal static void EndFrame()
        {
            ButtonsDrawn = new List<string>(drawing);
            drawing.Clear();
        }

        public static bool Button(Rect position, string text)
        {
            drawing.Add(text);
            if (PendingClick == text)
            {
                PendingClick = null;
                return true;
            }
            return false;
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return System.Uri.EscapeDataString(s).Replace("%20", "+"); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Engine.ActiveSceneName; } }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>Imported by the SDK, nothing used.</summary>
    internal static class NetworkingNamespace { }
}
