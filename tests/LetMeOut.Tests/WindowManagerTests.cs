/*
 * Checks the view stack of WindowManagerV2 through a controller that writes each lifecycle
 * callback into a static list. The test pushes and closes views on one layer, and after each step
 * it compares the logged calls, canvas enablement and raycaster state. It then checks window
 * sorting orders in both managers and input blocking around pop-ups. Take reads and clears the
 * log, so each assertion sees only the calls since the previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace LetMeOut.Tests
{
    /// <summary>
    /// Logs each callback as view name, event and the other view's name, with "null" for none;
    /// opaque sets what IsOpaque returns.
    /// </summary>
    public class RecordingViewController : WindowViewController
    {
        /// <summary>
        /// Static, so every instance writes to one list; the test clears it before its first view.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();
        public bool opaque = true;

        static string Name(WindowViewInfo info) { return info == null ? "null" : info.Name; }

        public override bool IsOpaque() { return opaque; }
        public override void ViewDidAppear(WindowViewInfo previousView) { Calls.Add(name + " appear " + Name(previousView)); }
        public override void ViewDidDisappear(WindowViewInfo topView) { Calls.Add(name + " disappear " + Name(topView)); }
        public override void ViewIsCovered(WindowViewInfo topView) { Calls.Add(name + " covered " + Name(topView)); }
        public override void ViewIsUncovered(WindowViewInfo closedView) { Calls.Add(name + " uncovered " + Name(closedView)); }
        public override void ViewWillClose() { Calls.Add(name + " close"); }
    }

    public class WindowManagerTests
    {
        const int Layer = 42;

        /// <summary>
        /// A view counts as shown while its Canvas is enabled; an opaque view pushed on top
        /// disables it.
        /// </summary>
        static bool Shown(GameObject view) { return view.GetComponent<Canvas>().enabled; }

        static List<string> Take()
        {
            var calls = new List<string>(RecordingViewController.Calls);
            RecordingViewController.Calls.Clear();
            return calls;
        }

        [Fact]
        public void ViewStackOpensCoversAndClosesViews()
        {
            Scene.New();
            new GameObject("Main Camera").AddComponent<Camera>();
            RecordingViewController.Calls.Clear();

            GameObject a = WindowManagerV2.ShowView("TestViewA", Layer);
            GameObject b = WindowManagerV2.ShowView("TestViewB", Layer);
            // Pushing opaque B over A both covers A and makes it disappear, and only then does B
            // appear with A as the previous view.
            Assert.Equal(new[] { "TestViewA appear null", "TestViewA covered TestViewB", "TestViewA disappear TestViewB", "TestViewB appear TestViewA" }, Take());
            Assert.Same(b.transform.parent, WindowManagerV2.GetWindow(Layer).transform);
            Assert.False(Shown(a));
            Assert.True(Shown(b));

            // False pushes a non-opaque view, so B is only covered: it stays shown, but its
            // raycaster is off.
            GameObject clear = WindowManagerV2.ShowView("TestViewClear", Layer, false);
            Assert.Equal(new[] { "TestViewB covered TestViewClear", "TestViewClear appear TestViewB" }, Take());
            Assert.True(Shown(b));
            Assert.False(b.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled);
            Assert.Equal("TestViewClear", WindowManagerV2.GetTopView(Layer).Name);
            // Indexes count from the top, with 0 for the top view and -1 for a name not on the
            // stack.
            Assert.Equal(1, WindowManagerV2.GetViewIndex("TestViewB", Layer));
            Assert.Equal(-1, WindowManagerV2.GetViewIndex("Missing", Layer));

            WindowManagerV2.CloseView(Layer);
            Assert.Equal(new[] { "TestViewClear close", "TestViewB uncovered TestViewClear" }, Take());
            Assert.True(b.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled);
            Assert.False(Shown(a));

            WindowManagerV2.ShowView("TestViewClear", Layer, false);
            Take();
            // Views above A close from the top down; A is then uncovered and appears again because
            // it had disappeared. A second call with A on top does nothing.
            WindowManagerV2.CloseToView("TestViewA", Layer);
            Assert.Equal(new[] { "TestViewClear close", "TestViewB close", "TestViewA uncovered TestViewB", "TestViewA appear TestViewB" }, Take());
            Assert.True(Shown(a));
            Assert.Equal("TestViewA", WindowManagerV2.GetTopView(Layer).Name);
            WindowManagerV2.CloseToView("TestViewA", Layer);
            Assert.Empty(Take());

            // Closed views are gone only after a frame runs; Unity's == then reports the destroyed
            // objects as null.
            Engine.RunFrame();
            Assert.True(b == null);
            Assert.True(clear == null);
            Assert.Equal(1, WindowManagerV2.GetWindow(Layer).transform.childCount);

            // Under a perspective camera, pop-ups draw over normal views and those over the background, in both
            // managers; sorting orders are 16-bit.
            foreach (Func<int, GameObject> window in new Func<int, GameObject>[] { d => WindowManager.GetWindow(d), d => WindowManagerV2.GetWindow(d) })
            {
                // A smaller distance must get a higher sorting order, and the highest must still
                // fit in a 16-bit value.
                int[] orders = new[] { -1, 10, 100 }.Select(d => window(d).GetComponent<Canvas>().sortingOrder).ToArray();
                Assert.True(orders[0] <= short.MaxValue && orders[0] > orders[1] && orders[1] > orders[2]);
            }

            // Input under the pop-ups comes back only when the last one closes, also when a view below closes first.
            WindowManagerV2.ShowView("TestViewB", Layer);
            WindowManagerV2.ShowPopUpView("LetMeOutLoadingAlert");
            // Closing B leaves A on top, yet A stays blocked while the pop-up is open; closing
            // every pop-up lifts the block.
            WindowManagerV2.CloseView(Layer);
            Assert.NotNull(UnityEngine.EventSystems.PointerInput.Blocked(a));
            WindowManagerV2.ShowPopUpView("LetMeOutLoadingAlert");
            WindowManagerV2.CloseAllViews(WindowManagerV2.PopUpWindowDistance);
            Assert.Null(UnityEngine.EventSystems.PointerInput.Blocked(a));
        }
    }
}
