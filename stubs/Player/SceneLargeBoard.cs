// Stand-in for the Unity player's LargeBoard scene: the 7 x 7 board of the offline game.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Player one's path on the 7 x 7 grid (column, row), centre (3, 3): the outer ring anticlockwise
        /// from the middle of the bottom side, the middle and inner rings clockwise, then the centre.
        /// </summary>
        public static List<(int col, int row)> LargePath()
        {
            var path = new List<(int, int)> { (3, 0), (4, 0), (5, 0) };
            for (int r = 0; r <= 6; r++) path.Add((6, r));
            for (int c = 5; c >= 0; c--) path.Add((c, 6));
            for (int r = 5; r >= 0; r--) path.Add((0, r));
            path.AddRange(new[] { (1, 0), (2, 0) });
            path.AddRange(new[] { (2, 1), (1, 1), (1, 2), (1, 3), (1, 4), (1, 5), (2, 5), (3, 5), (4, 5), (5, 5), (5, 4), (5, 3), (5, 2), (5, 1), (4, 1), (3, 1) });
            path.AddRange(new[] { (3, 2), (2, 2), (2, 3), (2, 4), (3, 4), (4, 4), (4, 3), (4, 2), (3, 3) });
            return path;
        }

        /// <summary>Player two's node k stands on player one's node OpponentNode(k): the same squares from the far side.</summary>
        public static int LargeOpponentNode(int k)
        {
            if (k < 24) return (k + 12) % 24;
            if (k < 40) return 24 + (k - 24 + 8) % 16;
            if (k < 48) return 40 + (k - 40 + 4) % 8;
            return 48;
        }

        public static void LargeBoard()
        {
            Begin();
            GameObject.Find("Main Camera").AddComponent<CameraAnchor>();
            var path = LargePath();
            for (int k = 0; k < path.Count; k++) Node("a" + k, new Vector3(path[k].col - 3, path[k].row - 3, 0));
            for (int k = 0; k < path.Count; k++) Node("b" + k, GameObject.Find("a" + LargeOpponentNode(k)).transform.position);

            var touch = Script<TouchCheck>("TouchCheck");
            touch.speed = 5;
            touch.birdrelease = Clip("birdrelease");
            touch.p1Birdcaptured = Clip("p1Birdcaptured");
            touch.p2Birdcaptured = Clip("p2Birdcaptured");
            touch.GameOver = Clip("GameOver");
            Obj("TouchonBird").AddComponent<TouchonBird>();

            var scores = new Dictionary<string, Text>();
            foreach (var side in new[] { "p1", "p2" })
            {
                float y = side == "p1" ? -4.5f : 4.5f;
                var parkings = new Dictionary<string, GameObject>();
                for (int i = 0; i < 4; i++)
                {
                    string pawn = side + "abcd"[i];
                    var button = Picture("btn" + pawn + "score", null, 6, y + (side == "p1" ? i : -i) * 0.5f);
                    scores[pawn] = Label(pawn + "score", "0", button.gameObject);
                    Picture(pawn + "victory", null, 7, y);
                    parkings[pawn] = Obj(pawn + "parking", null, i - 1.5f, y);
                }
                Obj(side + "capturedparking", null, side == "p1" ? 4.5f : -4.5f, side == "p1" ? 4.5f : -4.5f);
                var cross = Obj(side == "p1" ? "greenclose" : "redclose", null, side == "p1" ? -4 : 4, y);
                cross.AddComponent<SpriteRenderer>().sprite = Art(cross.name);
                for (int i = 0; i < 4; i++)
                {
                    string pawn = side + "abcd"[i];
                    var o = Pawn(pawn, side == "p1" ? "PlayerBirds" : "OpponentPlayer", side == "p1" ? "red" : "blue", 0, y);
                    SetPawn(o, parkings[pawn].transform);
                }
            }
            touch.p1ascore = scores["p1a"];
            touch.p1bscore = scores["p1b"];
            touch.p1cscore = scores["p1c"];
            touch.p1dscore = scores["p1d"];
            touch.p2ascore = scores["p2a"];
            touch.p2bscore = scores["p2b"];
            touch.p2cscore = scores["p2c"];
            touch.p2dscore = scores["p2d"];
            touch.p1Grandtotal = Label("p1Grandtotal");
            touch.p2Grandtotal = Label("p2Grandtotal");

            var message = Label("bottommessage");
            var p1Dice = Dice("p1Dice", 4.5f, -5.5f);
            var p1 = p1Dice.AddComponent<P1DiceMove>();
            p1.bottommessage = message;
            p1.dicethrow = Clip("dicethrow");
            p1.p1Turncompleted = Clip("p1Turncompleted");
            (p1.one, p1.two, p1.three, p1.four, p1.eight, p1.spinimage) = (Art("one"), Art("two"), Art("three"), Art("four"), Art("eight"), Art("spinimage"));
            p1Dice.GetComponent<Renderer>().enabled = false;
            var p2 = Dice("p2Dice", -4.5f, 5.5f).AddComponent<P2DiceMove>();
            p2.p2Turncompleted = Clip("p2Turncompleted");
            (p2.pone, p2.ptwo, p2.pthree, p2.pfour, p2.peight, p2.pspinimage) = (Art("one"), Art("two"), Art("three"), Art("four"), Art("eight"), Art("spinimage"));
            Picture("enemybirddice", null, -4.5f, 6.5f);

            var playerPath = Picture("playerPath").gameObject;
            playerPath.SetActive(false);
            Press("btnClosedevice", null);

            var menu = Script<MenuCtrl>("MenuCtrl");
            var panel = Obj("Gameoverpanel");
            menu.Gameoverpanel = panel;
            menu.gameOvermessage = Label("gameOvermessage", "", panel);
            Press("btnRestart", menu.Restart, panel);
            Press("btnHome", () => menu.LoadScene("optionsMenu"), panel);
            Press("btnQuit", menu.Quit, panel);
            Obj("WhoisWinner", panel).AddComponent<WhoisWinner>();
            Picture("btnPlayerImage", panel);
            Picture("btnopponent", panel);
            var toggles = Script<TogglePanelButton>("TogglePanelButton", panel);
            toggles.btnok = Press("btnok", toggles.hidethis, panel).gameObject;
            toggles.btnclose = Press("btnclose", () => toggles.TogglePanel(panel), panel).gameObject;
            toggles.btnclose.SetActive(false);
            toggles.gameOvermessage = menu.gameOvermessage;
            Press("btnPanelHome", () => toggles.LoadScene("optionsMenu"), panel);
            Press("btnPanelQuit", toggles.Quit, panel);
            panel.SetActive(false);

            var demo = Script<DeviceDemoScript>("DeviceDemoScript");
            demo.demoparking = Obj("demoparking", null, 0, -6);
            demo.playerDemo = Pawn("playerDemo", "Untagged", "red", 0, -6);
            demo.DeviceDemo = Pawn("DeviceDemo", "Untagged", "blue", 0, 6);
            demo.gamepath = Picture("gamepath").gameObject;
            demo.gamepath.SetActive(false);
            demo.demobutton = Press("demobutton", demo.demoNO).gameObject;

            var dice = Obj("DiceScript", null, 6, 0);
            dice.AddComponent<SpriteRenderer>();
            var diceScript = dice.AddComponent<DiceScript>();
            (diceScript.one, diceScript.two, diceScript.three, diceScript.four, diceScript.eight, diceScript.spinimage) = (Art("one"), Art("two"), Art("three"), Art("four"), Art("eight"), Art("spinimage"));
            Press("btnDice", diceScript.GetRandomNumber);

            var toggle = Script<TogglePanel>("TogglePanel");
            toggle.clicksound = Clip("clicksound");
            Press("btnTogglePanel", () => toggle.TogglePanelthis(playerPath));
            var hide = Obj("HidethisObject").AddComponent<HidethisObject>();
            Press("btnHidethisObject", () => hide.ToggleThisObject(playerPath));
            Press("btnTogglePath", () => toggles.TogglePanel(playerPath));

            var line = Obj("ShowPlayerPathLine").AddComponent<ShowPlayerPathLine>();
            (line.a0, line.a3, line.a9, line.a15, line.a21) = (GameObject.Find("a0"), GameObject.Find("a3"), GameObject.Find("a9"), GameObject.Find("a15"), GameObject.Find("a21"));
            Press("btnPathLine", line.showplayerpath);

            var map = Obj("ShowMap").AddComponent<ShowMap>();
            Press("btnExit", map.Quit);
            var shake = Obj("ShakeTheBird").AddComponent<ShakeTheBird>();
            Press("btnShake", () => shake.ShakeTheObject(GameObject.Find("p1a")));
            Script<PlaySoundeffects>("PlaySoundeffects").p1diceCompleted = Clip("p1diceCompleted");
        }

        static GameObject Dice(string name, float x, float y)
        {
            var o = Obj(name, null, x, y);
            o.AddComponent<SpriteRenderer>().sprite = Art("spinimage");
            o.AddComponent<AudioSource>();
            o.AddComponent<Collider>();
            return o;
        }

        static void SetPawn(GameObject o, Transform parking)
        {
            switch (o.name)
            {
                case "p1a": Park(o.AddComponent<Movep1a>(), parking); break;
                case "p1b": Park(o.AddComponent<Movep1b>(), parking); break;
                case "p1c": Park(o.AddComponent<Movep1c>(), parking); break;
                case "p1d": Park(o.AddComponent<Movep1d>(), parking); break;
                case "p2a": Park(o.AddComponent<Movep2a>(), parking); break;
                case "p2b": Park(o.AddComponent<Movep2b>(), parking); break;
                case "p2c": Park(o.AddComponent<Movep2c>(), parking); break;
                case "p2d": Park(o.AddComponent<Movep2d>(), parking); break;
            }
        }

        static void Park(MonoBehaviour pawn, Transform parking)
        {
            dynamic p = pawn;
            p.Firstparking = parking;
            p.speed = 5f;
        }
    }
}
