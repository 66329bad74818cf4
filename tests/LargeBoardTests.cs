using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LargeBoardTests
    {
        static bool P1DiceReady(Game game) => TouchCheck.AcceptDiceClicks && !TouchCheck.p1DiceClicked && TouchCheck.P1CurrentDiceVlue == 0 && game.Get<Renderer>("p1Dice").enabled;

        [Fact]
        public void AGameAgainstTheDeviceIsPlayedToTheGameOverPanel()
        {
            var game = new Game(seed: 6);
            game.Do("prefs TotalChips 1000", "click btnStart");
            Assert.Equal("LargeBoard", game.Scene);
            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceVlue > 0 || TouchCheck.p2firstmoveEligible, 2), "the device throws first by itself");

            var throws = new List<int>();
            while (!TouchCheck.p1firstmoveEligible)
            {
                Assert.True(game.Until(() => P1DiceReady(game)));
                game.Do("tap p1Dice", "frames 30");
                int thrown = TouchCheck.P1CurrentDiceVlue;
                throws.Add(thrown);
                Assert.Equal(new Dictionary<int, string> { [1] = "one", [2] = "two", [3] = "three", [4] = "four", [8] = "eight" }[thrown], game.Get<SpriteRenderer>("p1Dice").sprite.name);
                game.Do("wait 0.2");
                if (thrown != 8) Assert.False(game.Get<Renderer>("p1Dice").enabled, "without an 8 the turn passes");
            }
            Assert.Equal(8, throws.Last());
            Assert.Equal(4, throws.Count);

            var before = game.Obj("p2a").transform.position;
            game.Do("tap p2a", "wait 1");
            Assert.True(before == game.Obj("p2a").transform.position, "the opponent's pawn is not moved");
            game.Do("tap p1a", "wait 2");
            Assert.Equal("a0", Player.Scenes.NodeAt(game.Obj("p1a")).Split('/')[0]);
            Assert.True(P1DiceReady(game), "an 8 gives another throw");

            game.Throw(3);
            game.Do("tap p1a", "wait 0.5");
            Assert.Equal("a1", Player.Scenes.NodeAt(game.Obj("p1a")).Split('/')[0]);
            game.Do("wait 1");
            Assert.Equal("a3", Player.Scenes.NodeAt(game.Obj("p1a")).Split('/')[0]);
            Assert.Equal("3", game.Text("p1ascore"));

            for (int step = 0; step < 5000 && !TouchCheck.p1Won && !TouchCheck.p2Won; step++)
            {
                if (P1DiceReady(game)) game.Do("tap p1Dice", "wait 0.6");
                else if (TouchCheck.P1CurrentDiceVlue > 0)
                {
                    var mine = TouchCheck.p1PlayListOnboard.Concat(TouchCheck.p2Captured).ToList();
                    game.Do("tap " + mine[step % mine.Count], "wait 0.3");
                }
                else game.Do("wait 0.5");
                foreach (var pawn in TouchCheck.p2PlayListOnboard.Where(p => P1DiceReady(game) && Board.Node(p) > 0))
                {
                    Assert.Contains("b" + Board.Node(pawn), Player.Scenes.NodeAt(game.Obj(pawn)).Split('/'));
                }
            }
            game.Do("wait 0.5");
            Assert.True(game.Obj("Gameoverpanel").activeSelf);
            string message = TouchCheck.p1Won ? "Congratulations! You've won the Game!" : "You've lost the Game!";
            Assert.Equal(message, game.Text("gameOvermessage"));
            Assert.Equal("6000", PlayerPrefs.GetString("TotalChips"));
            Assert.Equal("6000", game.Db("newacusers/player1/Chips"));
        }
    }
}
