/*
 * Plays the end of an online two-player game from PlayerA's device: the bet charge, captures and
 * their bonus, the inner grid, finishing pawns and the ways a game ends. The helpers come from
 * Online. Room creates and joins a 3K room, Started also lets both players enter, and Move throws
 * and moves a pawn. BackToA hands the turn back, Db writes room values as the other device would,
 * and Room(game, key, path) reads them. Every test starts PlayerA with 12000 chips, so chip checks
 * work from that total and the 3000 bet.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Online;

namespace Tests
{
    public class OnlineEndTests
    {
        /// <summary>A room where both players have entered.</summary>
        static Game Started(out string key)
        {
            var game = Room(out key);
            // Marks PlayerB as entered, as the other device would, before PlayerA throws its way
            // in.
            Db(game, key, "Players/PlayerB/firstmoveeligible", "yes");
            Enter(game, key);
            return game;
        }

        [Fact]
        public void TheBetIsChargedOnceOnTheSixthThrowAfterEntering()
        {
            var game = Started(out string key);
            // Seven moves of 1 for pawn a. Chips stay 12000 and the pot 0 for five moves. The
            // sixth takes the bet: 12000 - 3000 = 9000, with the pot at 3000. The seventh changes
            // neither, so the charge happens once.
            for (int i = 1; i <= 7; i++)
            {
                Move(game, key, "a", 1);
                Assert.Equal(i < 6 ? "12000" : "9000", PlayerPrefs.GetString("TotalChips"));
                Assert.Equal(i < 6 ? "0" : "3000", Room(game, key, "totalpotvalue"));
                BackToA(game, key);
            }
            // The charged total is also written online under acusers.
            Assert.Equal("9000", game.Db("acusers/player1/chips"));
        }

        [Fact]
        public void ACaptureSendsThePawnToWaitAndPaysABonus()
        {
            var game = Started(out string key);
            Db(game, key, "Players/PlayerB/pb", "13");
            Db(game, key, "Players/PlayerB/pc", "12");
            // The first move leaves pc on 12 and the pot at 0, so no capture happens there.
            Move(game, key, "a", 4);
            Assert.Equal("12", Room(game, key, "Players/PlayerB/pc"));
            Assert.Equal("0", Room(game, key, "totalpotvalue"));
            BackToA(game, key);
            // The next move of 1 lands on pb. The pawn is sent to -8, the node where b3pb is then
            // shown.
            Move(game, key, "a", 1);
            Assert.Equal("-8", Room(game, key, "Players/PlayerB/pb"));
            Assert.True(game.Obj("-8").transform.position == game.Obj("b3pb").transform.position);
            // The capture makes PlayerA eligible for the inner grid and hides box1igimage.
            Assert.Equal("yes", Room(game, key, "Players/PlayerA/innergrideligible"));
            Assert.False(game.Get<Image>("box1igimage").enabled);
            // The capture adds 600 to the pot, and PlayerA keeps the turn.
            Assert.Equal("600", Room(game, key, "totalpotvalue"));
            Assert.Equal("PlayerA", Room(game, key, "diceturn"));
            Assert.True(game.Get<Button>("box1dice").interactable, "a capture gives another throw");

            // PlayerA's pb is put on -8, shown at a-8. An 8 brings it onto node 0, and the pot
            // rises by 300 to 900.
            Db(game, key, "Players/PlayerA/pb", "-8");
            game.Do("frames 1");
            Assert.True(game.Obj("a-8").transform.position == game.Obj("b1pb").transform.position);
            Move(game, key, "b", 8);
            Assert.Equal("0", Room(game, key, "Players/PlayerA/pb"));
            Assert.StartsWith("0/", game.On("b1pb"));
            Assert.Equal("900", Room(game, key, "totalpotvalue"));
        }

        [Fact]
        public void TwoPawnsCapturedInOneMoveEachPayABonus()
        {
            var game = Started(out string key);
            // pb and pc both sit on 9, so one move captures both. Each goes to -8, and the pot
            // gains 600 per capture: 2 × 600 = 1200.
            Db(game, key, "Players/PlayerB/pb", "9");
            Db(game, key, "Players/PlayerB/pc", "9");
            Move(game, key, "a", 1);
            Assert.Equal("-8", Room(game, key, "Players/PlayerB/pb"));
            Assert.Equal("-8", Room(game, key, "Players/PlayerB/pc"));
            Assert.Equal("1200", Room(game, key, "totalpotvalue"));
        }

        [Fact]
        public void TheInnerGridLeadsToTheCentreAndAllFinishedWins()
        {
            var game = Started(out string key);
            // With the inner grid allowed, pawn a on 14 moved by 4 reaches node 18 instead of
            // going round again.
            Db(game, key, "Players/PlayerA/innergrideligible", "yes");
            Place(game, key, "a", 14);
            Move(game, key, "a", 4);
            Assert.Equal("18", Room(game, key, "Players/PlayerA/pa"));
            Assert.StartsWith("18/", game.On("b1pa"));
            BackToA(game, key);

            // The pot is 6000 and the other three pawns are on 24. Pawn a from 20 by 4 reaches 24
            // and finishes all four. PlayerA is written as gamestatus, GameOver loads, and the pot
            // is paid: 12000 + 6000 = 18000, saved locally and online.
            Db(game, key, "totalpotvalue", "6000");
            foreach (var pawn in new[] { "pb", "pc", "pd" }) Db(game, key, "Players/PlayerA/" + pawn, "24");
            Place(game, key, "a", 20);
            Move(game, key, "a", 4);
            Assert.True(game.Scene == "GameOver", "the game ends");
            Assert.Equal("PlayerA", Room(game, key, "gamestatus"));
            Assert.Equal("Congratulations, You've Won the Game!", PlayerPrefs.GetString("winnermessage"));
            Assert.Equal("18000", PlayerPrefs.GetString("TotalChips"));
            Assert.Equal("18000", game.Db("acusers/player1/chips"));
        }

        [Fact]
        public void AFinishedPawnShowsItsScoreAndLeavesTheBoard()
        {
            // A pawn that reaches 24 keeps 24 in the room, but its mesh is hidden, its score image
            // shown, and it leaves Box1PlayersonBoard. The other pawns are unfinished, so play
            // continues.
            var game = Started(out string key);
            Db(game, key, "Players/PlayerA/innergrideligible", "yes");
            Place(game, key, "a", 20);
            Move(game, key, "a", 4);
            Assert.Equal("24", Room(game, key, "Players/PlayerA/pa"));
            Assert.True(game.Get<Image>("b1ascore").enabled);
            Assert.False(game.Get<MeshRenderer>("b1pa").enabled);
            Assert.DoesNotContain("b1pa", SmallboardManagement.Box1PlayersonBoard);
            Assert.Equal("SmallBoardGame", game.Scene);
        }

        [Fact]
        public void APlayerRemovedForMissingGoesToGameOverWithoutThePot()
        {
            var game = Room(out string key);
            Db(game, key, "totalpotvalue", "3000");
            // PlayerA's own node is deleted by writing null, and membersinroom drops to 1, before
            // gamestatus becomes left.
            Db(game, key, "Players/PlayerA", "null");
            Db(game, key, "membersinroom", "1");
            // The outputs of the db write and the two frames are joined, so an exception in either
            // fails the test.
            Assert.DoesNotContain("[exception]", Db(game, key, "gamestatus", "left") + game.Do("frames 2"));
            Assert.Equal("GameOver", game.Scene);
            // The removed player reaches GameOver without the 3000 pot: chips stay 12000, and
            // nothing is written under acusers.
            Assert.Equal("12000", PlayerPrefs.GetString("TotalChips"));
            Assert.Null(game.Db("acusers/player1/chips"));
        }

        /// <summary>
        /// PlayerB as gamestatus means a loss with no chip change. left with a pot of 3000 pays it:
        /// 12000 + 3000 = 15000. left with an empty pot shows the opponent-left message, and chips
        /// stay 12000. Online chips are checked only for left.
        /// </summary>
        [Theory]
        [InlineData("PlayerB", "0", "You Lost the Game..", "12000")]
        [InlineData("left", "3000", "You've Won the Game! ", "15000")]
        [InlineData("left", "0", "Opponent left the Game.. ", "12000")]
        public void TheGameEndsWhenTheOpponentWinsOrLeaves(string status, string pot, string message, string chips)
        {
            var game = Room(out string key);
            Db(game, key, "totalpotvalue", pot);
            Db(game, key, "gamestatus", status);
            game.Do("frames 2");
            Assert.Equal("GameOver", game.Scene);
            Assert.Equal(message, PlayerPrefs.GetString("winnermessage"));
            Assert.Equal(chips, PlayerPrefs.GetString("TotalChips"));
            if (status == "left") Assert.Equal(chips, game.Db("acusers/player1/chips"));
        }
    }
}
