// Stand-in for the Unity player's SmallBoardGame scene: the 5 x 5 board of the online game.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// My path on the 5 x 5 grid (column, row), centre (2, 2): the outer ring anticlockwise from the
        /// middle of the bottom side, the inner ring clockwise, then the centre.
        /// </summary>
        public static List<(int col, int row)> SmallPath()
        {
            var path = new List<(int, int)> { (2, 0), (3, 0) };
            for (int r = 0; r <= 4; r++) path.Add((4, r));
            for (int c = 3; c >= 0; c--) path.Add((c, 4));
            for (int r = 3; r >= 0; r--) path.Add((0, r));
            path.Add((1, 0));
            path.AddRange(new[] { (1, 1), (1, 2), (1, 3), (2, 3), (3, 3), (3, 2), (3, 1), (2, 1), (2, 2) });
            return path;
        }

        /// <summary>The opponent's node k stands on my node SmallOpponentNode(k): the same squares from the far side.</summary>
        public static int SmallOpponentNode(int k)
        {
            if (k < 16) return (k + 8) % 16;
            if (k < 24) return 16 + (k - 16 + 4) % 8;
            return 24;
        }

        public static void SmallBoardGame()
        {
            Begin();
            var path = SmallPath();
            for (int k = 0; k < path.Count; k++) Node(k.ToString(), new Vector3(path[k].col - 2, path[k].row - 2, 0));
            for (int k = 0; k < path.Count; k++) Node("a" + k, GameObject.Find(SmallOpponentNode(k).ToString()).transform.position);
            Node("-8", new Vector3(-3.5f, 3.5f, 0));
            Node("a-8", new Vector3(3.5f, -3.5f, 0));

            var game = Script<SmallboardManagement>("SmallboardManagement");
            var sand = Obj("hourglassSand", game.gameObject);
            var hourglass = Obj("TimelineEvent", game.gameObject).AddComponent<TimelineEvent>();
            (hourglass.startTime, hourglass.endTime, hourglass.eventObject) = (0, 8, sand);
            game.timeline = Obj("Timeline").AddComponent<Timeline>();
            game.timeline.slider = Obj("TimelineSlider").AddComponent<Slider>();
            game.fireplace = Obj("Fireplace").AddComponent<Fireplace>();
            game.fireplace.fire = Obj("fire");
            game.timerPanel = Obj("timerPanel");
            game.bx1 = Obj("bx1", null, 3.5f, -3).transform;
            game.bx3 = Obj("bx3", null, -3.5f, 3).transform;

            game.Txtpotvalue = Label("Txtpotvalue");
            game.txtbottommessage = Label("txtbottommessage");
            game.myDisplayname = Label("myDisplayname");
            game.mycountryNameInDatabase = Label("mycountryNameInDatabase");
            game.mycountryFlagInDatabase = Picture("mycountryFlagInDatabase");
            game.box3displayname = Label("box3displayname");
            game.box3CountryNameinDatabase = Label("box3CountryNameinDatabase");
            game.box3Flagindb = Picture("box3Flagindb");
            (game.greensprite, game.greysprite) = (Art("greensprite"), Art("greysprite"));
            (game.spone, game.sptwo, game.spthree, game.spfour, game.speight, game.sptaphere) = (Art("one"), Art("two"), Art("three"), Art("four"), Art("eight"), Art("taphere"));
            (game.b1chance1, game.b1chance2, game.b1chance3) = (Picture("b1chance1").gameObject, Picture("b1chance2").gameObject, Picture("b1chance3").gameObject);
            (game.b3chance1, game.b3chance2, game.b3chance3) = (Picture("b3chance1").gameObject, Picture("b3chance2").gameObject, Picture("b3chance3").gameObject);
            (game.birdrelease, game.GameOver, game.diceTurnSound, game.dicethrow, game.settingSound) = (Clip("birdrelease"), Clip("GameOver"), Clip("diceTurnSound"), Clip("dicethrow"), Clip("settingSound"));
            (game.redpawn, game.bluepawn, game.purplepawn, game.greenpawn) = (Pawn("redpawn", "Untagged", "red", -5, -5), Pawn("bluepawn", "Untagged", "blue", -5, -5), Pawn("purplepawn", "Untagged", "purple", -5, -5), Pawn("greenpawn", "Untagged", "green", -5, -5));

            game.p1dice = Press("box1dice", game.Box1DiceClick).gameObject;
            game.p1dice.AddComponent<AnimationScript>();
            game.p3dice = Press("box3dice", null).gameObject;
            game.p3dice.AddComponent<AnimationScript>();

            var mine = Script<Box1Path>("Box1Path");
            (mine.bonuschipsSound, mine.ticksound, mine.PlayerApawnaptured, mine.PlayerBpawncaptured) = (Clip("bonuschipsSound"), Clip("ticksound"), Clip("PlayerApawnaptured"), Clip("PlayerBpawncaptured"));
            var theirs = Obj("Box3path").AddComponent<Box3path>();
            var myPawns = new GameObject[4];
            var theirPawns = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                string p = "abcd"[i].ToString();
                var park = Obj("b1" + p + "parking", null, i - 1.5f, -3.5f);
                var theirPark = Obj("b3" + p + "parking", null, i - 1.5f, 3.5f);
                var pawn = Pawn("b1p" + p, "Untagged", "red", park.transform.position.x, park.transform.position.y);
                pawn.AddComponent<Image>();
                var button = pawn.AddComponent<Button>();
                switch (p)
                {
                    case "a": button.onClick.AddListener(pawn.AddComponent<Movebox1pa>().movebox1pa); break;
                    case "b": button.onClick.AddListener(pawn.AddComponent<Movebox1pb>().movebox1pb); break;
                    case "c": button.onClick.AddListener(pawn.AddComponent<Movebox1pc>().movebox1pc); break;
                    case "d": button.onClick.AddListener(pawn.AddComponent<Movebox1pd>().movebox1pd); break;
                }
                var their = Pawn("b3p" + p, "Untagged", "blue", theirPark.transform.position.x, theirPark.transform.position.y);
                their.AddComponent<Image>();
                myPawns[i] = pawn;
                theirPawns[i] = their;
                var score = Press("b1" + p + "score", null);
                var theirScore = Press("b3" + p + "score", null);
                var text = Label("txtb1" + p + "s");
                var theirText = Label("txtb3" + p + "s");
                switch (p)
                {
                    case "a":
                        (game.p1a, game.p3a, game.p1apark, game.p3apark, game.txtb1as, game.txtb3as) = (pawn, their, park, theirPark, text, theirText);
                        (mine.b1pa, mine.b1ascore, theirs.b3pa, theirs.b3ascore) = (pawn, score, their, theirScore);
                        break;
                    case "b":
                        (game.p1b, game.p3b, game.p1bpark, game.p3bpark, game.txtb1bs, game.txtb3bs) = (pawn, their, park, theirPark, text, theirText);
                        (mine.b1pb, mine.b1bscore, theirs.b3pb, theirs.b3bscore) = (pawn, score, their, theirScore);
                        break;
                    case "c":
                        (game.p1c, game.p3c, game.p1cpark, game.p3cpark, game.txtb1cs, game.txtb3cs) = (pawn, their, park, theirPark, text, theirText);
                        (mine.b1pc, mine.b1cscore, theirs.b3pc, theirs.b3cscore) = (pawn, score, their, theirScore);
                        break;
                    case "d":
                        (game.p1d, game.p3d, game.p1dpark, game.p3dpark, game.txtb1ds, game.txtb3ds) = (pawn, their, park, theirPark, text, theirText);
                        (mine.b1pd, mine.b1dscore, theirs.b3pd, theirs.b3dscore) = (pawn, score, their, theirScore);
                        break;
                }
            }

            Picture("boardpath").enabled = false;
            Picture("boardimage");
            Picture("board3path").enabled = false;
            Picture("box1igimage");
            Picture("box3igimage");
            Press("btnShowPath", game.showpath);
            Press("btnShowPath3", game.showpathforBox3);
        }
    }
}
