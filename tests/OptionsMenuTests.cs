/*
 * Checks the optionsMenu scene: the game-settings dropdowns and start button, the sound slider and
 * its saved volume, pawn colour, country choice, the signed-in player's profile and the coins
 * button. Each test builds a fresh Game as player1 and drives it with select, slide, click and
 * load commands. Results are read from PlayerSettings statics, PlayerPrefs, AudioListener.volume,
 * scene objects and the database.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class OptionsMenuTests
    {
        [Fact]
        public void GameSettingsChooseOpponentPawnsFirstMoveAndStart()
        {
            var game = new Game();
            // DrpPlaywith index 1 picks Human with manual device moves and turns otherbird to -180
            // about x. Index 0 picks Device with automatic moves and restores its rotation.
            game.Do("select DrpPlaywith 1");
            Assert.Equal("Human", PlayerSettings.playingwith);
            Assert.False(PlayerSettings.DevicePawnMoveAuto);
            Assert.True(game.Obj("otherbird").transform.rotation == Quaternion.Euler(-180, 0, 0));
            game.Do("select DrpPlaywith 0");
            Assert.Equal("Device", PlayerSettings.playingwith);
            Assert.True(PlayerSettings.DevicePawnMoveAuto);
            Assert.True(game.Obj("otherbird").transform.rotation == Quaternion.identity);

            // The DrpNoofBirds index plus 2 gives the pawn count: 0 gives 2, 1 gives 3, 2 gives 4.
            foreach (var (index, pawns) in new[] { (0, 2), (1, 3), (2, 4) })
            {
                game.Do("select DrpNoofBirds " + index);
                Assert.Equal(pawns, PlayerSettings.NumberofBirdstoMove);
            }
            // DrpInitialMove index 1 gives an initial move value of 0, and index 0 gives 8.
            game.Do("select DrpInitialMove 1");
            Assert.Equal(0, PlayerSettings.initialMovevalue);
            game.Do("select DrpInitialMove 0");
            Assert.Equal(8, PlayerSettings.initialMovevalue);

            // The volume set on the slider still holds after Start loads LargeBoard.
            game.Do("slide SliderSound 0.4");
            Assert.Contains("[scene] LargeBoard", game.Do("click btnStart"));
            Assert.Equal(0.4f, AudioListener.volume, 3);
            Assert.Equal("LargeBoard", game.Scene);
        }

        [Fact]
        public void BackButtonReloadsTheMenu()
        {
            var game = new Game();
            Assert.Contains("[scene] optionsMenu", game.Do("click btnBack"));
        }

        [Fact]
        public void SoundVolumeIsSavedAndRestored()
        {
            var game = new Game();
            // Sliding plays the setting sound, saves the value under soundVolume and applies it at
            // once. A reload restores the slider from the saved value.
            Assert.Contains("[sound] settingSound", game.Do("slide SliderSound 0.7"));
            Assert.Equal(0.7f, PlayerPrefs.GetFloat("soundVolume"), 3);
            Assert.Equal(0.7f, AudioListener.volume, 3);
            game.Do("load optionsMenu");
            Assert.Equal(0.7f, game.Get<Slider>("SliderSound").value, 3);
        }

        [Fact]
        public void AFirstStartHasTheSoundOnAndASavedSilenceStays()
        {
            var game = new Game();
            // With nothing saved, the slider and volume start at 1. A saved 0 stays 0 after a
            // reload.
            Assert.Equal(1f, game.Get<Slider>("SliderSound").value);
            Assert.Equal(1f, AudioListener.volume);
            game.Do("slide SliderSound 0", "load optionsMenu");
            Assert.Equal(0f, game.Get<Slider>("SliderSound").value);
            Assert.Equal(0f, AudioListener.volume);
        }

        [Fact]
        public void PawnColourIsAppliedSavedAndRestored()
        {
            var game = new Game();
            // On a first start the default colour red is applied to targetpawn and saved, and the
            // setting sound plays.
            Assert.Contains("[sound] settingSound", game.Log);
            Assert.Equal("red", game.Get<Renderer>("targetpawn").material.name);
            Assert.Equal("red", PlayerPrefs.GetString("pawnColor"));
            foreach (var colour in new[] { "Blue", "Purple", "Green" })
            {
                // Each colour button applies its lower-case name to targetpawn and saves it.
                game.Do("click btn" + colour);
                Assert.Equal(colour.ToLower(), game.Get<Renderer>("targetpawn").material.name);
                Assert.Equal(colour.ToLower(), PlayerPrefs.GetString("pawnColor"));
            }
            game.Do("load optionsMenu");
            // After the reload, targetpawn shares greenpawn's material object itself, from the
            // last choice saved.
            Assert.Same(game.Get<Renderer>("greenpawn").material, game.Get<Renderer>("targetpawn").material);
        }

        [Fact]
        public void CountryChoiceShowsItsFlagAndIsSavedOnline()
        {
            var game = new Game();
            var options = game.Get<Dropdown>("CountryList").options;
            // The list has one option per CountriesNames name in enum order, each with an image
            // named like its text. Before any choice, the flag, text and saved code all read
            // SelectCountry.
            Assert.Equal(Enum.GetNames(typeof(CountriesFlags.CountriesNames)), options.Select(o => o.text));
            Assert.All(options, o => Assert.Equal(o.text, o.image.name));
            Assert.Equal("SelectCountry", game.Get<Image>("Flag").sprite.name);
            Assert.Equal("SelectCountry", game.Text("countryText"));
            Assert.Equal("SelectCountry", PlayerPrefs.GetString("CountryCode"));

            // Selecting by the enum's integer value shows that flag and saves the name locally and
            // under newacusers.
            game.Do("select CountryList " + (int)CountriesFlags.CountriesNames.India);
            Assert.Equal("India", game.Get<Image>("Flag").sprite.name);
            Assert.Equal("India", game.Text("countryText"));
            Assert.Equal("India", PlayerPrefs.GetString("CountryCode"));
            Assert.Equal("India", game.Db("newacusers/player1/CountryCode"));
        }

        [Fact]
        public void ProfileShowsTheSignedInPlayer()
        {
            var game = new Game();
            // The profile takes name and country from newacusers and chips from PlayerPrefs.
            game.Do("db newacusers/player1/DisplayName Ravi", "db newacusers/player1/CountryCode India", "prefs TotalChips 123456", "prefs roomkey K1", "load optionsMenu");
            Assert.Equal("Ravi", game.Text("DisplayName"));
            Assert.Equal("India", game.Text("txtCountryName"));
            Assert.Equal("India", game.Get<Image>("imgCountryFlag").sprite.name);
            Assert.Equal("123 K", game.Text("txtChipsCount"));
            Assert.Equal("Ravi", PlayerPrefs.GetString("DisplayName"));
            Assert.Equal("India", PlayerPrefs.GetString("CountryCode"));
            // The default unset is not returned, so the three room prefs are set to empty strings
            // rather than deleted.
            Assert.Equal("", PlayerPrefs.GetString("roomkey", "unset"));
            Assert.Equal("", PlayerPrefs.GetString("playerplace", "unset"));
            Assert.Equal("", PlayerPrefs.GetString("roomname", "unset"));

            // Chips show in thousands only at larger totals: 123456 reads 123 K, but 99999 is
            // shown in full.
            game.Do("prefs TotalChips 99999", "load optionsMenu");
            Assert.Equal("99999", game.Text("txtChipsCount"));
        }

        [Fact]
        public void ProfileOfANewPlayerStaysEmpty()
        {
            // A user with nothing under newacusers must load without an exception and leave both
            // fields empty.
            var game = new Game(user: "newcomer");
            Assert.DoesNotContain("[exception]", game.Log);
            Assert.Equal("", game.Text("DisplayName"));
            Assert.Equal("", game.Text("txtCountryName"));
        }

        [Fact]
        public void CoinsAreShownAndSavedOnline()
        {
            var game = new Game();
            game.Do("prefs TotalChips 123456");
            // With chips saved, the coins button plays the MP3 sound and shows 123 K. It writes
            // the chips and bonuseligible false online, and sets bonuseligible false and
            // rewardvideoeligible true locally.
            Assert.Contains("[sound] coinsSoundMP3", game.Do("click btnCoins"));
            Assert.Equal("123 K", game.Text("txtCoins"));
            Assert.Equal("123456", game.Db("newacusers/player1/Chips"));
            Assert.Equal("false", game.Db("newacusers/player1/bonuseligible"));
            Assert.Equal("false", PlayerPrefs.GetString("bonuseligible"));
            Assert.Equal("true", PlayerPrefs.GetString("rewardvideoeligible"));
        }

        [Fact]
        public void CoinsWithoutSavedChipsPlayTheOtherSound()
        {
            var game = new Game();
            // With no chips saved, the button plays the WAV sound and writes no Chips value
            // online.
            Assert.Contains("[sound] coinsSoundWAV", game.Do("click btnCoins"));
            Assert.Null(game.Db("newacusers/player1/Chips"));
        }
    }
}
