/*
 * Drives the LargeBoard scene through a Game harness with text commands, then checks the scene's
 * tools. These are the demo walk of two pieces along their paths, the dice button's faces, the
 * panel buttons that show the player path until the next throw, the path line, the camera aspect
 * and the exit button. Walk is the shared helper: it steps one frame at a time and records which
 * nodes of one side a piece passes over. Some checks read static state directly, such as
 * TouchCheck fields and Engine.DrawnLines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LargeBoardToolsTests
    {
        /// <summary>
        /// Steps the game one frame at a time until the piece is deactivated or the frame limit
        /// runs out. It returns the nodes the piece stood on whose names start with side, in order.
        /// A node seen on several frames in a row is kept once, so a0, a0, a1 reads as a0, a1,
        /// while a node revisited after another is added again.
        /// </summary>
        static List<string> Walk(Game game, string piece, char side, int frames)
        {
            var visited = new List<string>();
            for (int i = 0; i < frames && game.Obj(piece).activeSelf; i++)
            {
                // On gives slash-separated names, or null when the piece is on nothing. Only the
                // first name starting with side is kept, so nodes of the other path never enter
                // the list.
                string node = game.On(piece)?.Split('/').FirstOrDefault(n => n[0] == side);
                if (node != null && (visited.Count == 0 || visited[^1] != node)) visited.Add(node);
                // The frame advances after the read, so the node the piece starts on is recorded
                // before it moves.
                game.Do("frames 1");
            }
            return visited;
        }

        [Fact]
        public void TheDemoWalksBothPathsAndPutsThePathBack()
        {
            var game = new Game("LargeBoard");
            game.Do("click demobutton");
            Assert.True(game.Obj("gamepath").activeSelf);
            // 4000 frames is only an upper bound: Walk returns as soon as the piece is
            // deactivated. The expected list is the 49 nodes a0 to a48 in order.
            var player = Walk(game, "playerDemo", 'a', 4000);
            Assert.Equal(Enumerable.Range(0, 49).Select(k => "a" + k), player);
            Assert.False(game.Obj("playerDemo").activeSelf);
            // Checked between the two walks: once the player piece stops, the path has been turned
            // 180 degrees about z before the device piece walks b0 to b48.
            Assert.True(game.Obj("gamepath").transform.rotation == Quaternion.Euler(0, 0, 180));

            var device = Walk(game, "DeviceDemo", 'b', 4000);
            Assert.Equal(Enumerable.Range(0, 49).Select(k => "b" + k), device);
            Assert.False(game.Obj("DeviceDemo").activeSelf);
            Assert.False(game.Obj("gamepath").activeSelf);
            // After both walks the path is hidden and its rotation is back to identity.
            Assert.True(game.Obj("gamepath").transform.rotation == Quaternion.identity);
        }

        [Fact]
        public void ADemoAfterAReloadWalksBothPathsAgain()
        {
            var game = new Game("LargeBoard");
            // Starts a demo, reloads the scene partway and starts another. The second demo must
            // run without an exception and leave both pieces reporting a48, the last node, as the
            // first name they are on.
            game.Do("click demobutton", "wait 60", "load LargeBoard", "click demobutton");
            Assert.DoesNotContain("[exception]", game.Do("wait 60"));
            Assert.StartsWith("a48/", game.On("playerDemo"));
            Assert.StartsWith("a48/", game.On("DeviceDemo"));
            Assert.False(game.Obj("gamepath").activeSelf);
        }

        [Fact]
        public void TheDiceButtonThrowsEachFace()
        {
            var game = new Game("LargeBoard");
            var faces = new Dictionary<int, string> { [1] = "one", [2] = "two", [3] = "three", [4] = "four", [8] = "eight" };
            var seen = new HashSet<int>();
            // Each of the 100 presses must show the sprite for the value in
            // TouchCheck.P1CurrentDiceValue. A value outside the five faces makes faces[value]
            // throw, which fails the test. All five faces must appear at least once.
            for (int i = 0; i < 100; i++)
            {
                UnityEngine.Engine.Run(() => game.Get<Button>("btnDice").Press());
                int value = TouchCheck.P1CurrentDiceValue;
                Assert.Equal(faces[value], game.Get<SpriteRenderer>("DiceScript").sprite.name);
                seen.Add(value);
            }
            Assert.Equal(faces.Keys.OrderBy(k => k), seen.OrderBy(k => k));
        }

        [Theory]
        [InlineData("btnTogglePanel")]
        [InlineData("btnHidethisObject")]
        [InlineData("btnTogglePath")]
        public void PanelButtonsShowThePathUntilTheNextThrow(string button)
        {
            var game = new Game("LargeBoard");
            // Waits before any click until dice clicks are accepted and the dice renderer is on,
            // because the test ends with a tap on the dice.
            game.Until(() => TouchCheck.AcceptDiceClicks && game.Get<Renderer>("p1Dice").enabled);
            string printed = game.Do("click " + button);
            Assert.True(game.Obj("playerPath").activeSelf);
            Assert.True(TouchCheck.showplayerpath);
            // Only btnTogglePanel is also checked for the click sound.
            if (button == "btnTogglePanel") Assert.Contains("[sound] clicksound", printed);
            game.Do("click " + button);
            Assert.False(game.Obj("playerPath").activeSelf);
            // A third click shows the path again, and then a dice tap hides it and clears
            // TouchCheck.showplayerpath.
            game.Do("click " + button, "tap p1Dice", "frames 1");
            Assert.False(game.Obj("playerPath").activeSelf);
            Assert.False(TouchCheck.showplayerpath);
        }

        [Fact]
        public void ThePathLineIsDrawnWhileItIsOn()
        {
            var game = new Game("LargeBoard");
            game.Do("click btnPathLine");
            // Cleared so that only the lines of the next frame are counted.
            Engine.DrawnLines.Clear();
            game.Do("frames 1");
            Assert.True(game.Get<ShowPlayerPathLine>("ShowPlayerPathLine").showpath);
            // The line runs through the corner nodes a0, a3, a9, a15 and a21, so one frame draws
            // four segments, each from one corner to the next.
            var corners = new[] { "a0", "a3", "a9", "a15", "a21" }.Select(n => game.Obj(n).transform.position).ToList();
            Assert.Equal(corners.Count - 1, Engine.DrawnLines.Count);
            for (int i = 0; i < Engine.DrawnLines.Count; i++) Assert.True(Engine.DrawnLines[i].from == corners[i] && Engine.DrawnLines[i].to == corners[i + 1]);
            game.Do("click btnPathLine");
            // The count taken after turning the line off must not grow over three frames, so
            // nothing is drawn while it is off.
            int drawn = Engine.DrawnLines.Count;
            game.Do("frames 3");
            Assert.False(game.Get<ShowPlayerPathLine>("ShowPlayerPathLine").showpath);
            Assert.Equal(drawn, Engine.DrawnLines.Count);
        }

        [Fact]
        public void TheCameraFollowsTheScreenAndExitQuits()
        {
            var game = new Game("LargeBoard");
            Screen.currentResolution = new Resolution { width = 1920, height = 1080 };
            game.Do("frames 1");
            // The aspect follows Screen.currentResolution after one frame: 1920 / 1080 is about
            // 1.7778, compared to four decimal places.
            Assert.Equal(1920f / 1080f, game.Get<Camera>("Main Camera").aspect, 4);
            // The resolution changes again without a frame; only the quit that follows is checked.
            Screen.currentResolution = new Resolution { width = 1080, height = 1920 };
            Assert.Contains("[quit]", game.Do("click btnExit"));
            Assert.True(Engine.QuitRequested);
        }
    }
}
