/*
 * Starts the game from its first scene and checks that the loading view shows partial progress,
 * then gives way to a single home view that stays on top and is never opened a second time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace LetMeOut.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstSceneLoadsThenOpensTheHomeViewOnce()
        {
            Scene.StartGame();
            Engine.RunFrames(3);
            var slider = GameObject.Find("Window(Normal)/LetMeOutLoading/Slider").GetComponent<Slider>();
            // After three frames the progress must be above zero but below 0.9, so loading is
            // under way but not done.
            Assert.InRange(slider.value, 0.001f, 0.9f);

            Engine.RunSeconds(6);
            Assert.Null(GameObject.Find("Window(Normal)/LetMeOutLoading"));
            WindowViewInfo top = WindowManagerV2.GetTopView(10);
            Assert.Equal("LetMeOutHomeView", top.Name);
            Assert.Equal(0, WindowManagerV2.GetViewIndex("LetMeOutHomeView", 10));

            Engine.RunSeconds(1);
            // Same compares instances, so a home view opened again later fails here even though
            // its name matches.
            Assert.Same(top.View, WindowManagerV2.GetTopView(10).View);
            Assert.Equal(1, GameObject.Find("Window(Normal)").transform.childCount);
        }
    }
}
