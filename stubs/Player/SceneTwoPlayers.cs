// Stand-in for the Unity player's TwoPlayers scene: the online lobby, its six rooms by bet.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        public static readonly string[] Rooms = { "3K", "5K", "10K", "25K", "50K", "100K" };

        public static void TwoPlayers()
        {
            Begin();
            var lobby = Script<TwoPlayers>("TwoPlayers");
            lobby.settingSound = Clip("settingSound");
            lobby.scoretext = Label("scoretext");
            foreach (var room in Rooms)
            {
                string k = room.ToLower();
                var frame = Press("room" + k + "frame", () => lobby.CreatetwoPlayerRoom(room)).gameObject;
                var name = Label("player" + k + "name", "", frame);
                var waiting = Label("playerwaitingmsg" + k, "", frame);
                var message = Label("btn" + k + "message", "Enter", frame);
                var country = Label("countryname" + k, "", frame);
                var flag = Picture("flag" + k, frame);
                flag.sprite = null;
                switch (room)
                {
                    case "3K":
                        (lobby.room3kframe, lobby.player3kname, lobby.playerwaitingmsg, lobby.btn3kmessage, lobby.countryname3k, lobby.flag3k) = (frame, name, waiting, message, country, flag);
                        break;
                    case "5K":
                        (lobby.room5kframe, lobby.player5kname, lobby.playerwaitingmsg5k, lobby.btn5kmessage, lobby.countryname5k, lobby.flag5k) = (frame, name, waiting, message, country, flag);
                        break;
                    case "10K":
                        (lobby.room10kframe, lobby.player10kname, lobby.playerwaitingmsg10k, lobby.btn10kmessage, lobby.countryname10k, lobby.flag10k) = (frame, name, waiting, message, country, flag);
                        break;
                    case "25K":
                        (lobby.room25kframe, lobby.player25kname, lobby.playerwaitingmsg25k, lobby.btn25kmessage, lobby.countryname25k, lobby.flag25k) = (frame, name, waiting, message, country, flag);
                        break;
                    case "50K":
                        (lobby.room50kframe, lobby.player50kname, lobby.playerwaitingmsg50k, lobby.btn50kmessage, lobby.countryname50k, lobby.flag50k) = (frame, name, waiting, message, country, flag);
                        break;
                    case "100K":
                        (lobby.room100kframe, lobby.player100kname, lobby.playerwaitingmsg100k, lobby.btn100kmessage, lobby.countryname100k, lobby.flag100k) = (frame, name, waiting, message, country, flag);
                        break;
                }
            }
        }
    }
}
