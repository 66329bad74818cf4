/*
 * Checks the TwoPlayers lobby. It covers which rooms a chip total may enter, how creating a room
 * writes a matchmaker entry and a room under smallboardrooms, how a second player joins, and how
 * the lobby tracks matchmaker changes. Lobby opens optionsMenu as the given user, stores chips,
 * name and country in PlayerPrefs and loads the lobby. The tests then click room frames and read
 * back through game.Text, game.Db and PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LobbyTests
    {
        static Game Lobby(string chips, string user = "player1", string name = "Ravi", string country = "India")
        {
            var game = new Game("optionsMenu", user);
            // The prefs are written before the lobby loads, so the lobby already shows this chip
            // total and profile.
            game.Do("prefs TotalChips " + chips, "prefs DisplayName " + name, "prefs CountryCode " + country, "load TwoPlayers");
            return game;
        }

        [Fact]
        public void APlayerCreatesARoomAndASecondPlayerJoinsIt()
        {
            var game = Lobby("12000");
            Assert.Equal("12000", game.Text("scoretext"));
            foreach (var room in Player.Scenes.Rooms)
            {
                // With 12000 chips only the 3K, 5K and 10K frames are interactable. Every frame
                // still reads Enter, since no room exists yet.
                Assert.Equal(room == "3K" || room == "5K" || room == "10K", game.Get<Button>("room" + room.ToLower() + "frame").interactable);
                Assert.Equal("Enter", game.Text("btn" + room.ToLower() + "message"));
            }

            // Creating the 3K room sets a bet of 3000, saves a fresh room key, and stores the same
            // key in the matchmaker entry with PlayerA marked as present.
            game.Do("click room3kframe");
            Assert.Equal("3000", PlayerPrefs.GetString("betchips"));
            string key = PlayerPrefs.GetString("roomkey");
            Assert.Equal(key, game.Db("matchmaker/twoplayers/3K/roomkey"));
            Assert.Equal("yes", game.Db("matchmaker/twoplayers/3K/PlayerA"));
            Assert.Equal("PlayerA", PlayerPrefs.GetString("playerplace"));
            Assert.Equal("3K", PlayerPrefs.GetString("roomname"));
            // The new room holds PlayerA's uid, profile and starting values, the 3000 bet, status
            // Open, one member, an empty pot and the dice turn for PlayerA.
            var expected = new Dictionary<string, string>
            {
                ["Players/PlayerA/uid"] = "player1", ["Players/PlayerA/DisplayName"] = "Ravi", ["Players/PlayerA/CountryCode"] = "India",
                ["Players/PlayerA/firstmoveeligible"] = "no", ["Players/PlayerA/innergrideligible"] = "no", ["Players/PlayerA/pa"] = "0",
                ["Players/PlayerA/pd"] = "0", ["Players/PlayerA/dicevalue"] = "0", ["roomname"] = "3K", ["betsize"] = "3000",
                ["gamestatus"] = "Open", ["diceturn"] = "PlayerA", ["membersinroom"] = "1", ["totalpotvalue"] = "0", ["nodicea"] = "0", ["nodiceb"] = "0",
            };
            foreach (var kv in expected) Assert.Equal(kv.Value, game.Db("smallboardrooms/" + key + "/" + kv.Key));
            // The creator goes straight to SmallBoardGame without waiting for an opponent.
            Assert.Equal("SmallBoardGame", game.Scene);

            PlayerPrefs.SetString("TotalChips", "5000");
            PlayerPrefs.SetString("DisplayName", "Mia");
            PlayerPrefs.SetString("CountryCode", "USA");
            // Switches to a second user with new prefs and a new session in TwoPlayers, while the
            // same game object keeps reading the lobby.
            Player.Session.Start("player2", "TwoPlayers");
            // The 3K frame now shows the waiting creator's name, country and flag, and offers Join
            // In.
            Assert.Equal("Ravi", game.Text("player3kname"));
            Assert.Equal("India", game.Text("countryname3k"));
            Assert.Equal("India", game.Get<Image>("flag3k").sprite.name);
            Assert.Equal("waiting...", game.Text("playerwaitingmsg3k"));
            Assert.Equal("Join In", game.Text("btn3kmessage"));

            // Joining adds PlayerB, raises the members to 2, closes the room, starts the game and
            // removes the 3K matchmaker entry. The joiner saves the same room key and its place as
            // PlayerB.
            game.Do("click room3kframe");
            Assert.Equal("player2", game.Db("smallboardrooms/" + key + "/Players/PlayerB/uid"));
            Assert.Equal("Mia", game.Db("smallboardrooms/" + key + "/Players/PlayerB/DisplayName"));
            Assert.Equal("2", game.Db("smallboardrooms/" + key + "/membersinroom"));
            Assert.Equal("closed", game.Db("smallboardrooms/" + key + "/roomstatus"));
            Assert.Equal("started", game.Db("smallboardrooms/" + key + "/gamestatus"));
            Assert.Null(game.Db("matchmaker/twoplayers/3K"));
            Assert.Equal("PlayerB", PlayerPrefs.GetString("playerplace"));
            Assert.Equal(key, PlayerPrefs.GetString("roomkey"));
            Assert.Equal("SmallBoardGame", game.Scene);
        }

        [Fact]
        public void ARoomWhoseGameHasStartedIsNotEntered()
        {
            var game = Lobby("12000");
            // The matchmaker points 3K at R3, whose game already started with two players. The
            // click must leave the player in the lobby with no room key saved.
            game.Do("db smallboardrooms/R3/Players/PlayerA/uid player2", "db smallboardrooms/R3/Players/PlayerB/uid player3", "db smallboardrooms/R3/gamestatus started",
                "db matchmaker/twoplayers/3K/roomkey R3", "db matchmaker/twoplayers/3K/PlayerA yes", "click room3kframe", "frames 2");
            Assert.Equal("TwoPlayers", game.Scene);
            Assert.Equal("", PlayerPrefs.GetString("roomkey"));
        }

        [Fact]
        public void TooFewChipsCreateAndJoinNothing()
        {
            // 2000 chips is below the 3K bet of 3000. The frame is disabled, and a click writes
            // nothing under either database branch.
            var game = Lobby("2000");
            Assert.False(game.Get<Button>("room3kframe").interactable);
            game.Do("click room3kframe");
            Assert.Null(game.Db("matchmaker"));
            Assert.Null(game.Db("smallboardrooms"));
            Assert.Equal("TwoPlayers", game.Scene);
        }

        [Fact]
        public void TheLobbyFollowsTheRoomsAsTheyChange()
        {
            var game = Lobby("150000");
            // 150000 chips are shown as 150 K and open the 100K room.
            Assert.Equal("150 K", game.Text("scoretext"));
            Assert.True(game.Get<Button>("room100kframe").interactable);
            // A matchmaker entry for 5K that points at R5 fills the 5K frame with that room's
            // waiting player and Join In.
            game.Do("db smallboardrooms/R5/Players/PlayerA/DisplayName Ana", "db smallboardrooms/R5/Players/PlayerA/CountryCode Canada",
                "db matchmaker/twoplayers/5K/roomkey R5", "db matchmaker/twoplayers/5K/PlayerA yes");
            Assert.Equal("Ana", game.Text("player5kname"));
            Assert.Equal("Join In", game.Text("btn5kmessage"));
            // The entry is removed directly through the Firebase database. One frame later the
            // name is empty and the button reads Enter again.
            Engine.Run(() => Firebase.Database.FirebaseDatabase.DefaultInstance.GetReference("matchmaker/twoplayers/5K").RemoveValueAsync());
            Engine.Frames(1);
            Assert.Equal("", game.Text("player5kname"));
            Assert.Equal("Enter", game.Text("btn5kmessage"));
        }
    }
}
