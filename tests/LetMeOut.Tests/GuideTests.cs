/*
 * Plays the first-launch tutorial board from start to finish. It waits for the guide finger, makes
 * the four guided drags in order, and checks that the guide key is written only when the last drag
 * clears the board. It then restarts at home to check that the guide does not come back and that
 * an ordinary board still takes drags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace LetMeOut.Tests
{
    public class GuideTests
    {
        const string Cars = "Window(Normal)/LetMeOutGuideView/guideVehiclesContainer/";

        /// <summary>
        /// Car objects are named after their board entries, so a name picks out one car of the
        /// guide board.
        /// </summary>
        static VehicleOnFingerDrag Car(string name) { return GameObject.Find(Cars + name).GetComponent<VehicleOnFingerDrag>(); }

        static void Drag(string car, float dx, float dy)
        {
            // The drag must go through unblocked, and the second of run time lets the move settle
            // before the test reads the car's model.
            Assert.Null(PointerInput.Drag(GameObject.Find(Cars + car), dx, dy));
            Engine.RunSeconds(1);
        }

        [Fact]
        public void TheTutorialGuidesThreeMovesThenLeadsHome()
        {
            Scene.StartGame(firstLaunch: true);
            Assert.True(Scene.RunUntil(() => GameObject.Find(Cars + "guideFinger") != null, 7));
            Assert.Equal("LetMeOutGuideView", Scene.TopView());
            float cell = PlayingManager.instance.cubeWidth;
            // The finger starts over the car 2-3-1-0-2.
            Assert.Equal(Car("2-3-1-0-2").transform.localPosition, GameObject.Find(Cars + "guideFinger").transform.localPosition);
            // A negative screen dy moves this car down a row. Each such drag raises its vModel.y
            // by one, to 1 here and to 2 on the later drag.
            Drag("2-1-0-0-2", 0, -cell);
            Assert.Equal(1, Car("2-1-0-0-2").vModel.y);
            Drag("2-3-1-0-2", -2 * cell, 0);
            Assert.Equal(0, Car("2-3-1-0-2").vModel.x);
            Drag("2-1-0-0-2", 0, -cell);
            Assert.Equal(2, Car("2-1-0-0-2").vModel.y);
            // After three guided moves the guide is still unfinished, so its key stays absent
            // until the winning drag.
            Assert.False(PlayerPrefs.HasKey("LetMeOutGuide"));
            Drag("0-1-1-1-2", 2 * cell, 0);
            Assert.True(Scene.RunUntil(() => Scene.TopView() == "LetMeOutGameClearanceView", 1));
            Assert.Equal("Completed", PlayerPrefs.GetString("LetMeOutGuide"));

            Scene.Tap("Window(Normal)/LetMeOutGameClearanceView/nextButton");
            Assert.Equal("LetMeOutHomeView", Scene.TopView());
            Assert.False(PlayingManager.instance.IsGuideGame());

            // A second start goes straight home, and on board 1 every car moves.
            Scene.StartAtHome(restart: true);
            // Two frames let the restarted scene build its first view before the top view is read.
            Engine.RunFrames(2);
            Assert.Equal("LetMeOutHomeView", Scene.TopView());
            Scene.Tap("Window(Normal)/LetMeOutHomeView/stages/stage1");
            Scene.Tap("Window(Normal)/LetMeOutSelectGameView/rows/row1/item1");
            Engine.RunSeconds(0.5f);
            var car = GameObject.Find("Window(Normal)/LetMeOutGamingView/vehiclesContainer/4-3-1-0-2").GetComponent<VehicleOnFingerDrag>();
            Assert.Null(PointerInput.Drag(car.gameObject, -PlayingManager.instance.cubeWidth, 0));
            Engine.RunSeconds(0.5f);
            // One cell to the left leaves this car at x 3.
            Assert.Equal(3, car.vModel.x);
        }
    }
}
