/*
 * Tests that drive the LargeBoard scene through Game's typed commands, then check TouchCheck's
 * statics, pawn nodes, scene objects, saved chips and the database. Most tests start from
 * Board.Entered, where p1a already stands on a0 and player one may throw again. From there they
 * load the dice, place pawns by hand and call Move, which throws, taps and waits until the thrown
 * value is used up. P1DiceReady is the shared wait condition for player one's turn, and each new
 * Game resets statics, prefs and the database first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LargeBoardTests
    {
        /// <summary>
        /// All four must hold: throws accepted, no throw under way, no unused value, and the p1Dice
        /// renderer shown. A hidden p1Dice renderer is how these tests see the turn pass to the
        /// device, as the check after each non-8 throw below shows.
        /// </summary>
        static bool P1DiceReady(Game game) => TouchCheck.AcceptDiceClicks && !TouchCheck.p1DiceClicked && TouchCheck.P1CurrentDiceValue == 0 && game.Get<Renderer>("p1Dice").enabled;

        [Fact]
        public void AGameAgainstTheDeviceIsPlayedToTheGameOverPanel()
        {
            // No dice are loaded in the throwing loop, so its throws come from Random seeded here.
            // The counts asserted after it (four throws, the last an 8) hold for this seed.
            var game = new Game(seed: 6);
            game.Do("prefs TotalChips 1000", "click btnStart");
            Assert.Equal("LargeBoard", game.Scene);
            // Two seconds is 120 frames, enough for the device to throw without any command.
            Assert.True(game.Until(() => TouchCheck.P2CurrentDiceValue > 0 || TouchCheck.p2firstmoveEligible, 2), "the device throws first by itself");

            var throws = new List<int>();
            // Player one keeps throwing until an 8 makes the first move eligible. Each pass waits
            // for the turn to come back from the device.
            while (!TouchCheck.p1firstmoveEligible)
            {
                Assert.True(game.Until(() => P1DiceReady(game)));
                // A throw draws a face each frame for half a second, so after 30 frames the value
                // read next is the one that stands.
                game.Do("tap p1Dice", "frames 30");
                int thrown = TouchCheck.P1CurrentDiceValue;
                throws.Add(thrown);
                Assert.Equal(new Dictionary<int, string> { [1] = "one", [2] = "two", [3] = "three", [4] = "four", [8] = "eight" }[thrown], game.Get<SpriteRenderer>("p1Dice").sprite.name);
                game.Do("wait 0.2");
                if (thrown != 8) Assert.False(game.Get<Renderer>("p1Dice").enabled, "without an 8 the turn passes");
            }
            Assert.Equal(8, throws.Last());
            Assert.Equal(4, throws.Count);

            var before = game.Obj("p2a").transform.position;
            game.Do("tap p2a", "wait 1");
            // Player one may not move the opponent's pawn, even with an 8 pending.
            Assert.True(before == game.Obj("p2a").transform.position, "the opponent's pawn is not moved");
            game.Do("tap p1a", "wait 2");
            // An 8 brings the first pawn onto the board at a0, and the turn does not pass.
            Assert.Equal("a0", On(game, "p1a"));
            Assert.True(P1DiceReady(game), "an 8 gives another throw");

            game.Throw(3);
            game.Do("tap p1a", "wait 0.5");
            // The pawn walks node by node: after half a second it is on a1, after another second
            // on a3, and its score shows 3.
            Assert.Equal("a1", On(game, "p1a"));
            game.Do("wait 1");
            Assert.Equal("a3", On(game, "p1a"));
            Assert.Equal("3", game.Text("p1ascore"));

            // The loop is capped at 5000 steps so that a game that never ends still finishes the
            // test. Each step throws when ready, spends a pending value, or just waits.
            for (int step = 0; step < 5000 && !TouchCheck.p1Won && !TouchCheck.p2Won; step++)
            {
                if (P1DiceReady(game)) game.Do("tap p1Dice", "wait 0.6");
                else if (TouchCheck.P1CurrentDiceValue > 0)
                {
                    // Player one's movable pawns are those on board plus those the device has
                    // captured, which Board.Capture shows are kept in p2Captured. Tapping them in
                    // turn, step % count, with three pawns at step 7 picks index 1.
                    var mine = TouchCheck.p1PlayListOnboard.Concat(TouchCheck.p2Captured).ToList();
                    game.Do("tap " + mine[step % mine.Count], "wait 0.3");
                }
                else game.Do("wait 0.5");
                // The device's pawns are only checked on player one's turn, when they have
                // stopped. Each pawn on a positive node must stand on the b node of that number.
                foreach (var pawn in TouchCheck.p2PlayListOnboard.Where(p => P1DiceReady(game) && Board.Node(p) > 0))
                {
                    Assert.Contains("b" + Board.Node(pawn), game.On(pawn).Split('/'));
                }
            }
            game.Do("wait 0.5");
            Assert.True(game.Obj("Gameoverpanel").activeSelf);
            string message = TouchCheck.p1Won ? "Congratulations! You've won the Game!" : "You've lost the Game!";
            Assert.Equal(message, game.Text("gameOvermessage"));
            // 6000 is expected whichever side wins, 5000 more than the 1000 set at the start, as
            // 100 becomes 5100 in the win test.
            Assert.Equal("6000", PlayerPrefs.GetString("TotalChips"));
            Assert.Equal("6000", game.Db("newacusers/player1/Chips"));
        }
    
        /// <summary>
        /// Keeps only the first name of a form like "a5/b17", and gives null when NodeAt gives
        /// null.
        /// </summary>
        static string On(Game game, string pawn) => game.On(pawn)?.Split('/')[0];

        /// <summary>
        /// Until gives up quietly after 10 seconds and its result is not checked, so a move that
        /// never settles shows only in the caller's assertions.
        /// </summary>
        static void Move(Game game, string pawn, int value)
        {
            game.Throw(value);
            game.Do("tap " + pawn);
            game.Until(() => TouchCheck.P1CurrentDiceValue == 0 && TouchCheck.AcceptDiceClicks, 10);
            game.Do("frames 1");
        }

        [Fact]
        public void PawnsEnterOnAnyThrowWhenTheFirstMoveIsAny()
        {
            var game = new Game();
            // Option 1 of DrpInitialMove lets a 3 take the first pawn straight to node 3, with no
            // 8 needed.
            game.Do("select DrpInitialMove 1", "click btnStart");
            game.Until(() => P1DiceReady(game));
            Move(game, "p1a", 3);
            Assert.Equal(3, Board.Node("p1a"));
            Assert.Equal("a3", On(game, "p1a"));
        }

        [Fact]
        public void MovablePawnsShakeInPlaceUntilTheMoveIsMade()
        {
            // While a value is pending, p1b turns in place: over 10 frames more than five
            // rotations appear and its position never changes. After the move it is upright again
            // at the same spot.
            var game = Board.Entered();
            var rest = game.Obj("p1b").transform.position;
            game.Throw(3);
            var seen = new HashSet<string>();
            for (int i = 0; i < 10; i++)
            {
                game.Do("frames 1");
                seen.Add(game.Obj("p1b").transform.rotation.ToString());
                Assert.True(rest == game.Obj("p1b").transform.position);
            }
            Assert.True(seen.Count > 5, "the pawn shakes");
            game.Do("tap p1a");
            game.Until(() => TouchCheck.P1CurrentDiceValue == 0, 10);
            game.Do("frames 2");
            Assert.True(game.Obj("p1b").transform.rotation == Quaternion.identity);
            Assert.True(rest == game.Obj("p1b").transform.position);
        }

        [Fact]
        public void TappingBeforeThrowingMovesNothing()
        {
            // With no throw made, a tap leaves p1b at its parking and p1a on a0.
            var game = Board.Entered();
            game.Do("tap p1b", "wait 1");
            Assert.True(game.Obj("p1bparking").transform.position == game.Obj("p1b").transform.position);
            Assert.Equal("a0", On(game, "p1a"));
        }

        [Fact]
        public void WithoutTheInnerGridAPawnGoesRoundAgainAfterA23()
        {
            var game = Board.Entered();
            // Without the inner grid, 21 + 4 = 25 wraps to node 1, so the outer ring has nodes 0
            // to 23.
            game.Place("p1a", 21);
            Move(game, "p1a", 4);
            Assert.Equal(1, Board.Node("p1a"));
            Assert.Equal("a1", On(game, "p1a"));
        }

        [Fact]
        public void APawnEndingOnTheOpponentCapturesItOffTheSafeSquares()
        {
            var game = Board.Entered();
            // From a2 a 2 lands on node 4, which takes p2a on 16, so a-node 4 and b-node 16 are
            // one square, 12 apart. The second 2 ends on a6, the same square as b18 by that
            // offset, and p2b there stays, since the square is safe.
            game.Place("p1a", 2);
            game.Place("p2a", 16);
            game.Place("p2b", 18);
            Move(game, "p1a", 2);
            Assert.Equal(-8, Board.Node("p2a"));
            Assert.True(game.Obj("p1capturedparking").transform.position == game.Obj("p2a").transform.position);
            Assert.DoesNotContain("p2a", TouchCheck.p2PlayListOnboard);
            Assert.Contains("p2a", TouchCheck.p1Captured);
            Assert.True(TouchCheck.p1InnerGridEligible);
            // A capture also opens the inner grid for player one, hides greenclose and gives
            // another throw.
            Assert.False(game.Get<Renderer>("greenclose").enabled);
            Assert.True(P1DiceReady(game), "a capture gives another throw");

            Move(game, "p1a", 2);
            Assert.Equal(18, Board.Node("p2b"));
            Assert.Contains("p2b", TouchCheck.p2PlayListOnboard);
            Assert.Equal("a6", On(game, "p1a"));
        }

        [Fact]
        public void ACapturedPawnComesBackWithAnEight()
        {
            var game = Board.Entered();
            Board.Capture(game, "p1b");
            // A 3 cannot bring a captured pawn back, so p1b stays at -8 and p1a spends the 3. Only
            // the following 8 returns p1b to a0 and takes it out of p2Captured.
            game.Throw(3);
            game.Do("tap p1b", "wait 1");
            Assert.Equal(-8, Board.Node("p1b"));
            game.Do("tap p1a");
            game.Until(() => P1DiceReady(game));
            Move(game, "p1b", 8);
            Assert.Equal(0, Board.Node("p1b"));
            Assert.Equal("a0", On(game, "p1b"));
            Assert.Contains("p1b", TouchCheck.p1PlayListOnboard);
            Assert.Empty(TouchCheck.p2Captured);
        }

        [Fact]
        public void TheInnerGridLeadsToTheCrownAtTheCentre()
        {
            var game = Board.Entered();
            TouchCheck.p1InnerGridEligible = true;
            game.Place("p1a", 22);
            // With the inner grid open, 22 + 4 leads to a26 instead of wrapping. From 44 a 4
            // reaches the crown, which moves p1a to the crown list, shows its victory image and
            // hides the pawn and its score button.
            Move(game, "p1a", 4);
            Assert.Equal("a26", On(game, "p1a"));

            game.Until(() => P1DiceReady(game));
            game.Place("p1a", 44);
            Move(game, "p1a", 4);
            Assert.Contains("p1a", TouchCheck.p1CrownList);
            Assert.DoesNotContain("p1a", TouchCheck.p1PlayListOnboard);
            Assert.True(game.Get<Image>("p1avictory").enabled);
            Assert.False(game.Obj("p1a").activeSelf);
            Assert.False(game.Obj("btnp1ascore").activeSelf);
        }

        [Fact]
        public void PlayerOneWinsWithAllPawnsPastTheOuterRing()
        {
            var game = Board.Entered();
            game.Do("prefs TotalChips 100");
            TouchCheck.p1InnerGridEligible = true;
            // Three pawns stand at 30, past the outer ring, and p1d goes from 20 by 4 to 24,
            // leaving the ring too. That ends the game, and after three seconds the chips go from
            // 100 to 5100.
            foreach (var pawn in new[] { "p1a", "p1b", "p1c" }) game.Place(pawn, 30);
            game.Place("p1d", 20);
            Move(game, "p1d", 4);
            game.Do("wait 0.2");
            Assert.True(TouchCheck.p1Won);
            Assert.True(game.Obj("Gameoverpanel").activeSelf);
            Assert.Equal("Congratulations! You've won the Game!", game.Text("gameOvermessage"));
            Assert.False(game.Get<Button>("btnClosedevice").interactable);
            Assert.True(game.Get<Image>("btnPlayerImage").enabled);
            Assert.False(game.Get<Image>("btnopponent").enabled);
            game.Do("wait 3");
            Assert.Equal("5100", PlayerPrefs.GetString("TotalChips"));
            Assert.Equal("5100", game.Db("newacusers/player1/Chips"));
        }

        [Fact]
        public void TheDeviceWinsWhenAllItsPawnsAreCrowned()
        {
            var game = Board.Entered();
            // Player one keeps throwing and tapping p1a until the device has entered.
            while (!TouchCheck.p2firstmoveEligible)
            {
                Assert.True(game.Until(() => P1DiceReady(game)));
                game.Do("tap p1Dice", "wait 0.6", "tap p1a");
            }
            Assert.True(game.Until(() => P1DiceReady(game)));
            TouchCheck.p1InnerGridEligible = true;
            TouchCheck.p2InnerGridEligible = true;
            // Three device pawns are crowned by hand, as a crowning would leave them: on node 48,
            // in the crown list, off the board list and inactive.
            foreach (var pawn in new[] { "p2a", "p2b", "p2c" })
            {
                game.Place(pawn, 48);
                TouchCheck.p2CrownList.Add(pawn);
                TouchCheck.p2PlayListOnboard.Remove(pawn);
                game.Obj(pawn).SetActive(false);
            }
            game.Place("p2d", 44);
            // The first loaded value, 1, is player one's throw, spent on p1a. The device's throw
            // that follows gets the 4, which takes p2d from 44 to 48 and wins the game.
            game.Throw(1, 4);
            game.Do("tap p1a");
            Assert.True(game.Until(() => TouchCheck.p2Won, 20));
            Assert.Contains("p2d", TouchCheck.p2CrownList);
            Assert.True(game.Get<Image>("p2dvictory").enabled);
            game.Do("wait 0.2");
            Assert.Equal("You've lost the Game!", game.Text("gameOvermessage"));
            Assert.True(game.Get<Image>("btnopponent").enabled);
            // No chips were set in prefs, and a loss leaves 5000.
            Assert.Equal("5000", PlayerPrefs.GetString("TotalChips"));
        }

        [Fact]
        public void TheGameOverPanelRestartsGoesHomeAndQuits()
        {
            var game = Board.Entered();
            game.Obj("Gameoverpanel").SetActive(true);
            // Restart reloads LargeBoard with its statics back at the start: nothing captured, p1a
            // on node 0 and four pawns on board.
            Assert.Contains("[scene] LargeBoard", game.Do("click btnRestart"));
            Assert.False(TouchCheck.p1firstmoveEligible);
            Assert.Empty(TouchCheck.p2Captured);
            Assert.Equal(0, Board.Node("p1a"));
            Assert.Equal(4, TouchCheck.p1PlayListOnboard.Count);

            game = Board.Entered();
            game.Obj("Gameoverpanel").SetActive(true);
            Assert.Contains("[scene] optionsMenu", game.Do("click btnHome"));
            Assert.False(TouchCheck.p1firstmoveEligible);
            Assert.Empty(TouchCheck.p1PlayListOnboard);

            game.Do("load LargeBoard");
            game.Obj("Gameoverpanel").SetActive(true);
            // btnok hides itself and shows btnclose, which closes the panel.
            game.Do("click btnok");
            Assert.False(game.Obj("btnok").activeSelf);
            Assert.True(game.Obj("btnclose").activeSelf);
            game.Do("click btnclose");
            Assert.False(game.Obj("Gameoverpanel").activeSelf);
            game.Obj("Gameoverpanel").SetActive(true);
            TouchCheck.p1firstmoveEligible = true;
            Assert.Contains("[scene] optionsMenu", game.Do("click btnPanelHome"));
            Assert.False(TouchCheck.p1firstmoveEligible);

            game.Do("load LargeBoard");
            game.Obj("Gameoverpanel").SetActive(true);
            Assert.Contains("[quit]", game.Do("click btnQuit"));
            Assert.True(TouchCheck.exitgame);
            // The flag is cleared so that the second quit button must set it by itself.
            TouchCheck.exitgame = false;
            Assert.Contains("[quit]", game.Do("click btnPanelQuit"));
            Assert.True(TouchCheck.exitgame);
        }

        /// <summary>
        /// Choice 0 of DrpNoofBirds plays two pawns a side and choice 1 three. Pawns past the
        /// count, and their score objects, are inactive.
        /// </summary>
        [Theory]
        [InlineData(0, 2)]
        [InlineData(1, 3)]
        public void FewerPawnsHideTheRest(int choice, int pawns)
        {
            var game = new Game();
            game.Do("select DrpNoofBirds " + choice, "click btnStart");
            Assert.Equal(pawns, TouchCheck.p1PlayListOnboard.Count);
            Assert.Equal(pawns, TouchCheck.p2PlayListOnboard.Count);
            foreach (var side in new[] { "p1", "p2" })
            {
                for (int i = 0; i < 4; i++)
                {
                    string pawn = side + "abcd"[i];
                    Assert.Equal(i < pawns, game.Obj(pawn).activeSelf);
                    Assert.Equal(i < pawns, game.Obj(pawn + "score").activeInHierarchy);
                }
            }
        }
    }
}
