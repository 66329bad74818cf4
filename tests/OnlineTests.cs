/*
 * Holds two classes. Online is a set of shared helpers that play an online 3K room from PlayerA's
 * device, writing the other device's values into the database. OnlineTests uses them to check
 * turns, entering, moves, path rules, missed throws and pawn colours. Room is Created followed by
 * Join. Throw loads fixed dice values before pressing, Move throws then clicks a pawn and waits,
 * and BackToA writes what the other device writes to hand the turn back. The helpers rely on
 * PlayerPrefs holding the room key after creation, and on static fields such as
 * SmallboardManagement.box1firstmoveEligible and those of Box1Path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Online;

namespace Tests
{
    /// <summary>The online room as PlayerA's device plays it, the other device's writes typed in.</summary>
    public static class Online
    {
        /// <summary>PlayerA makes a 3K room in the lobby; PlayerB's device joins it, as its lobby would write.</summary>
        public static Game Room(out string key, string chips = "12000")
        {
            var game = Created(out key, chips);
            Join(game, key);
            return game;
        }

        /// <summary>
        /// Sets chips and profile, loads the lobby and clicks the 3K frame, which creates the room
        /// and enters SmallBoardGame. The key is read back from PlayerPrefs, where creation saves
        /// it.
        /// </summary>
        public static Game Created(out string key, string chips = "12000")
        {
            var game = new Game("optionsMenu");
            game.Do("prefs TotalChips " + chips, "prefs DisplayName Ravi", "prefs CountryCode India", "load TwoPlayers", "click room3kframe");
            key = PlayerPrefs.GetString("roomkey");
            return game;
        }

        public static void Join(Game game, string key)
        {
            // PlayerB's fields go in through game.Set. The room values then follow through db
            // commands, with the same 2, closed and started that a lobby join writes.
            foreach (var kv in new[] { ("uid", "player2"), ("DisplayName", "Mia"), ("CountryCode", "USA"), ("firstmoveeligible", "no"), ("innergrideligible", "no"), ("pa", "0"), ("pb", "0"), ("pc", "0"), ("pd", "0"), ("dicevalue", "0") })
            {
                game.Set("smallboardrooms/" + key + "/Players/PlayerB/" + kv.Item1, kv.Item2);
            }
            Db(game, key, "membersinroom", "2");
            Db(game, key, "roomstatus", "closed");
            Db(game, key, "gamestatus", "started");
        }

        /// <summary>Throws PlayerA's dice for the values, one press each.</summary>
        public static void Throw(Game game, params int[] values)
        {
            // The values are loaded before any press, so the presses throw them in order. The 0.2
            // wait after each press lets a throw finish before the next.
            Board.LoadDice(1, values);
            foreach (var _ in values) game.Do("click box1dice", "wait 0.2");
        }

        /// <summary>Throws the value and presses the pawn, then waits for its walk.</summary>
        public static void Move(Game game, string key, string pawn, int value)
        {
            Throw(game, value);
            // The pawn object is b1p plus the letter given, and the wait of 4 covers its walk.
            game.Do("click b1p" + pawn, "wait 4");
        }

        /// <summary>PlayerB's device ends its turn, as its ChangeTurn writes.</summary>
        public static void BackToA(Game game, string key)
        {
            // Clears PlayerA's dice value and active move, then gives PlayerA the turn through a
            // db command.
            game.Set("smallboardrooms/" + key + "/Players/PlayerA/dicevalue", "0");
            game.Set("smallboardrooms/" + key + "/Players/PlayerA/activemove", "");
            Db(game, key, "diceturn", "PlayerA");
        }

        /// <summary>
        /// Returns what the database holds at the path. Callers compare it with Equal, or with Null
        /// when the path should be gone.
        /// </summary>
        public static object Room(Game game, string key, string path) => game.Db("smallboardrooms/" + key + "/" + path);

        /// <summary>Writes a value in the room, as the other device would, and gives what it printed.</summary>
        public static string Db(Game game, string key, string path, string value) => game.Do("db smallboardrooms/" + key + "/" + path + " " + value);

        /// <summary>PlayerA throws until its first 8, which the fourth throw is at the latest.</summary>
        public static void Enter(Game game, string key)
        {
            // Stops as soon as the static flag is set, and makes at most four throws. A throw that
            // passes the turn to PlayerB is followed by BackToA, so the next throw can be made.
            for (int i = 0; i < 4 && !SmallboardManagement.box1firstmoveEligible; i++)
            {
                Throw(game, 1);
                if (Room(game, key, "diceturn").Equals("PlayerB")) BackToA(game, key);
            }
            Assert.True(SmallboardManagement.box1firstmoveEligible);
        }

        /// <summary>Puts one of PlayerA's pawns on a node, as its earlier moves would have.</summary>
        public static void Place(Game game, string key, string pawn, int node)
        {
            // Sets Box1Path's static field named b1p, the pawn letter and Cnode, through
            // reflection. It then moves the pawn onto the object named by the number and writes
            // the room value, so the static state, the scene and the database agree.
            typeof(Box1Path).GetField("b1p" + pawn + "Cnode").SetValue(null, node);
            game.Obj("b1p" + pawn).transform.position = game.Obj(node.ToString()).transform.position;
            Db(game, key, "Players/PlayerA/p" + pawn, node.ToString());
        }
    }

    public class OnlineTests
    {

        [Fact]
        public void PlayerAPlaysTurnsAgainstTheOtherDevice()
        {
            var game = Created(out string key);
            // Before anyone joins, clicking a pawn only shows the message asking for an 8, and the
            // pawn stays off the board.
            game.Do("click b1pa");
            Assert.Equal("Dice '8' to start", game.Text("txtbottommessage"));
            Assert.Null(game.On("b1pa"));
            // After Join, both profile boxes fill in, PlayerA's dice is enabled, and after a wait
            // of 1 the timeline slider sits between 0.1 and 0.2 with the hourglass showing.
            Join(game, key);
            Assert.Equal("Ravi", game.Text("myDisplayname"));
            Assert.Equal("India", game.Text("mycountryNameInDatabase"));
            Assert.Equal("India", game.Get<Image>("mycountryFlagInDatabase").sprite.name);
            Assert.Equal("Mia", game.Text("box3displayname"));
            Assert.Equal("USA", game.Text("box3CountryNameinDatabase"));
            Assert.Equal("USA", game.Get<Image>("box3Flagindb").sprite.name);
            Assert.True(game.Get<Button>("box1dice").interactable);
            game.Do("wait 1");
            Assert.InRange(game.Get<Slider>("TimelineSlider").value, 0.1f, 0.2f);
            Assert.True(game.Obj("hourglassSand").activeSelf);

            // A throw that does not enter passes the turn to PlayerB and leaves pawn a off the
            // board.
            Throw(game, 2);
            Assert.Equal("PlayerB", Room(game, key, "diceturn"));
            Assert.Null(game.On("b1pa"));
            BackToA(game, key);
            Throw(game, 1);
            BackToA(game, key);
            Throw(game, 3);
            BackToA(game, key);
            // After throws of 2, 1 and 3 PlayerA has not entered. The fourth throw enters:
            // firstmoveeligible becomes yes, pawn a appears, and PlayerA keeps the turn.
            Assert.Equal("no", Room(game, key, "Players/PlayerA/firstmoveeligible"));
            Throw(game, 1);
            Assert.Equal("yes", Room(game, key, "Players/PlayerA/firstmoveeligible"));
            Assert.True(game.Get<MeshRenderer>("b1pa").enabled);
            Assert.True(game.Get<Button>("box1dice").interactable, "an 8 gives another throw");
            Assert.Equal("PlayerA", Room(game, key, "diceturn"));

            // Moving 3 puts pawn a on node 3 and passes the turn to PlayerB, whose dice value is
            // reset to 0.
            Move(game, key, "a", 3);
            Assert.Equal("3", Room(game, key, "Players/PlayerA/pa"));
            Assert.StartsWith("3/", game.On("b1pa"));
            Assert.Equal("PlayerB", Room(game, key, "diceturn"));
            Assert.Equal("0", Room(game, key, "Players/PlayerB/dicevalue"));

            // PlayerB's device enters and puts its pawn a on 5. After the turn comes back and a
            // wait, the last name On reports for b3pa is a5.
            Db(game, key, "Players/PlayerB/firstmoveeligible", "yes");
            Db(game, key, "Players/PlayerB/pa", "5");
            BackToA(game, key);
            game.Do("wait 4");
            Assert.Equal("a5", game.On("b3pa").Split('/').Last());
            Assert.True(game.Get<Button>("box1dice").interactable);
        }
    
        [Fact]
        public void APawnThatWouldOvershootAsksForLess()
        {
            var game = Room(out string key);
            Enter(game, key);
            // Pawn a on 22 with a throw of 4 would pass 24. The click only shows the message for
            // 24 - 22 = 2, and the pawn stays on 22.
            Place(game, key, "a", 22);
            Throw(game, 4);
            game.Do("click b1pa");
            Assert.Equal("Need 2 to move this pawn", game.Text("txtbottommessage"));
            Assert.Equal("22", Room(game, key, "Players/PlayerA/pa"));
        }

        [Fact]
        public void TheOnlyPawnThatCanMoveMovesByItself()
        {
            var game = Room(out string key);
            Enter(game, key);
            // With the other three pawns on -8, pawn a is the only one that can move. A throw of 3
            // moves it without a click, and the turn passes.
            foreach (var pawn in new[] { "pb", "pc", "pd" }) Db(game, key, "Players/PlayerA/" + pawn, "-8");
            Throw(game, 3);
            game.Do("wait 3");
            Assert.Equal("3", Room(game, key, "Players/PlayerA/pa"));
            Assert.StartsWith("3/", game.On("b1pa"));
            Assert.Equal("PlayerB", Room(game, key, "diceturn"));
        }

        [Fact]
        public void WithoutTheInnerGridAPawnGoesRoundAgainAfterNode15()
        {
            var game = Room(out string key);
            Enter(game, key);
            // Without the inner grid, pawn a placed on 14 and moved 3 ends on node 1 rather than
            // 17.
            Place(game, key, "a", 14);
            Move(game, key, "a", 3);
            Assert.Equal("1", Room(game, key, "Players/PlayerA/pa"));
            Assert.StartsWith("1/", game.On("b1pa"));
        }

        [Fact]
        public void AThrowWithPawnsOnTheBoardResetsTheThrowersMisses()
        {
            var game = Room(out string key);
            Enter(game, key);
            // nodicea set to 3 returns to 0 after a throw of 2 once PlayerA has entered. The throw
            // is saved as dicevalue 2, and nothing is written at Players/nodicea.
            Db(game, key, "nodicea", "3");
            Throw(game, 2);
            Assert.Equal("0", Room(game, key, "nodicea"));
            Assert.Equal("2", Room(game, key, "Players/PlayerA/dicevalue"));
            Assert.Null(Room(game, key, "Players/nodicea"));
        }

        [Fact]
        public void EachGameGivesTheOpponentTheFirstColourOtherThanMine()
        {
            var game = new Game();
            // A player who chose blue creates a room. Each of four reloads of SmallBoardGame must
            // run without an exception, keep PlayerA's pawn blue and make the opponent's green.
            game.Do("click btnBlue", "prefs TotalChips 12000", "load TwoPlayers", "click room3kframe");
            for (int load = 0; load < 4; load++)
            {
                Assert.DoesNotContain("[exception]", game.Do("load SmallBoardGame"));
                Assert.Equal("blue", game.Get<Renderer>("b1pa").material.name);
                Assert.Equal("green", game.Get<Renderer>("b3pa").material.name);
            }
        }

        [Fact]
        public void AnOpponentWhoThrewAOneIsNotCountedAsMissing()
        {
            var game = Room(out string key);
            // The first 8.1 wait passes the turn to PlayerB. A dice value of 1 written by
            // PlayerB's device keeps the next timeout from counting it: the turn returns with
            // nodiceb still 0.
            game.Do("wait 8.1");
            Db(game, key, "Players/PlayerB/dicevalue", "1");
            game.Do("wait 8.1");
            Assert.Equal("PlayerA", Room(game, key, "diceturn"));
            Assert.Equal("0", Room(game, key, "nodiceb"));
        }

        [Fact]
        public void TheHourglassPassesTheTurnAndCountsTheOpponentsMisses()
        {
            var game = Room(out string key);
            game.Do("wait 8.1");
            Assert.Equal("PlayerB", Room(game, key, "diceturn"));
            // Each 8.1 wait on PlayerB's turn gives the turn back to PlayerA and raises nodiceb by
            // one, from 1 to 5. The test then hands the turn to PlayerB again.
            for (int miss = 1; miss <= 5; miss++)
            {
                game.Do("wait 8.1");
                Assert.Equal("PlayerA", Room(game, key, "diceturn"));
                // Convert.ToInt64 lets the count match whether it is stored as text or as a
                // number.
                Assert.Equal((long)miss, System.Convert.ToInt64(Room(game, key, "nodiceb")));
                Db(game, key, "diceturn", "PlayerB");
            }
            // The sixth timeout removes PlayerB, drops membersinroom to 1 and sets gamestatus to
            // left. The next frames load GameOver with the opponent-left message.
            game.Do("wait 8.1");
            Assert.Null(Room(game, key, "Players/PlayerB"));
            Assert.Equal("1", Room(game, key, "membersinroom"));
            Assert.Equal("left", Room(game, key, "gamestatus"));
            game.Do("frames 2");
            Assert.Equal("GameOver", game.Scene);
            Assert.Equal("Opponent left the Game.. ", PlayerPrefs.GetString("winnermessage"));
        }
    }
}
