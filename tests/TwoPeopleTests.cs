/*
 * Drives a two-people game on one device through the scripted Game helper with select, click, tap
 * and wait commands, after fixing dice throws with Board.LoadDice or game.Throw. Each test checks
 * the game's static TouchCheck state, board nodes, the strings from game.On, transforms and
 * renderers. Every test builds its own Game, and PlayerTwoEntered gives two tests a shared start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TwoPeopleTests
    {

        [Fact]
        public void TwoPeoplePlayTurnsOnOneDeviceAndPlayerTwoCaptures()
        {
            var game = new Game();
            // DrpPlaywith is set to 1 before btnStart, and the dice are loaded before the start,
            // so the first throws show 8 and then 3.
            game.Do("select DrpPlaywith 1");
            Board.LoadDice(8, 3);
            game.Do("click btnStart");
            // On start, player two's score button, victory object and dice are rotated by 180
            // degrees.
            Assert.True(game.Obj("btnp2ascore").transform.rotation == Quaternion.Euler(180, 180, 0));
            Assert.True(game.Obj("p2avictory").transform.rotation == Quaternion.Euler(-180, 0, 0));
            Assert.True(game.Obj("enemybirddice").transform.rotation == Quaternion.Euler(180, 180, 0));

            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceValue == 8, 2), "player two's dice throws itself");
            // Tapping p1a during player two's turn moves nothing, and p2a stays unplaced until it
            // is tapped itself.
            game.Do("wait 1", "tap p1a", "wait 1");
            Assert.Null(game.On("p2a"));
            Assert.Null(game.On("p1a"));
            game.Do("tap p2a", "wait 2");
            Assert.StartsWith("a12/b0", game.On("p2a"));
            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceValue == 3, 2), "an 8 gives player two another throw");
            game.Do("tap p2a", "wait 2");
            // The 3 carries p2a on from "a12/b0" to "a15/b3", and then player one's dice is shown.
            Assert.Equal("a15/b3", game.On("p2a"));
            Assert.True(game.Obj("p2a").transform.rotation == Quaternion.Euler(180, 0, 0));
            Assert.True(game.Get<Renderer>("p1Dice").enabled);

            game.Throw(8);
            // The 8 is player one's throw, so tapping p2a leaves it where it was, while p1a
            // enters.
            game.Do("tap p2a", "wait 1");
            Assert.Equal("a15/b3", game.On("p2a"));
            game.Do("tap p1a", "wait 2");
            Assert.StartsWith("a0", game.On("p1a"));
            Assert.True(game.Until(() => TouchCheck.AcceptDiceClicks && TouchCheck.P1CurrentDiceValue == 0));

            // p1a is put at 14. Its 2 makes it "a16/b4", and player two's 1 then moves p2a from
            // "a15/b3" onto that same place.
            game.Place("p1a", 14);
            game.Throw(2, 1);
            game.Do("tap p1a", "wait 2");
            Assert.Equal("a16/b4", game.On("p1a"));
            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceValue == 1, 2));
            // Tapping p1a on player two's turn changes nothing.
            game.Do("tap p1a", "wait 1");
            Assert.Equal("a16/b4", game.On("p1a"));
            game.Do("tap p2a", "wait 2");
            Assert.Equal(4, Board.Node("p2a"));
            // The capture moves p1a to p2capturedparking, adds it to p2Captured, sets
            // p2InnerGridEligible and hides redclose.
            Assert.Equal(-8, Movep1a.CurrentCheckBox);
            Assert.True(game.Obj("p2capturedparking").transform.position == game.Obj("p1a").transform.position);
            Assert.Contains("p1a", TouchCheck.p2Captured);
            Assert.True(TouchCheck.p2InnerGridEligible);
            Assert.False(game.Get<Renderer>("redclose").enabled);
            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceValue > 0, 2), "a capture gives player two another throw");
        }

        /// <summary>Starts a game of two people where player two has entered and its first throw will show the value.</summary>
        static Game PlayerTwoEntered(int value)
        {
            var game = new Game();
            game.Do("select DrpPlaywith 1");
            // Only one value is loaded, so only player two's first throw is fixed.
            Board.LoadDice(value);
            game.Do("click btnStart");
            TouchCheck.p2firstmoveEligible = true;
            return game;
        }

        [Fact]
        public void WithAllPawnsCapturedPlayerTwosThrowBelowEightPassesTheTurn()
        {
            var game = PlayerTwoEntered(3);
            // The loop runs over a copy, so Capture can change p2PlayListOnboard without breaking
            // it.
            foreach (var pawn in TouchCheck.p2PlayListOnboard.ToList()) Board.Capture(game, pawn);
            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceValue == 3, 1));
            // With no pawn on board the 3 is not used: the value clears and player one's dice
            // comes on.
            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceValue == 0 && TouchCheck.AcceptDiceClicks && game.Get<Renderer>("p1Dice").enabled, 1));
        }

        [Fact]
        public void PlayerTwosEightBringsBackTheCapturedPawnItTaps()
        {
            var game = PlayerTwoEntered(8);
            Board.Capture(game, "p2b");
            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceValue == 8, 1));
            // On an 8, tapping the captured p2b returns it to node 0 and puts it back on board.
            game.Do("tap p2b", "wait 2");
            Assert.Equal(0, Board.Node("p2b"));
            Assert.StartsWith("a12/b0", game.On("p2b"));
            Assert.Contains("p2b", TouchCheck.p2PlayListOnboard);
        }

        [Fact]
        public void ShakingRescalesAPawnOnlyAgainstTheDevice()
        {
            var game = new Game();
            game.Do("select DrpPlaywith 1", "click btnStart", "wait 1");
            var scale = game.Obj("p1a").transform.localScale;
            // In mode 1, shaking leaves p1a's scale unchanged.
            game.Do("click btnShake");
            Assert.True(scale == game.Obj("p1a").transform.localScale);

            // The options menu is reloaded and mode 0 is chosen, and only then does shaking
            // rescale p1a.
            game.Do("load optionsMenu", "select DrpPlaywith 1", "select DrpPlaywith 0", "click btnStart", "wait 1", "click btnShake");
            Assert.True(new Vector3(1.85f, 1.5f, 1) == game.Obj("p1a").transform.localScale);
        }
    }
}
