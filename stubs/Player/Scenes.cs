// Stand-in for the Unity player's scenes: each builder makes, in code, the objects the scripts find
// by name or are given in their public fields, as the scene's inspector would, with blank art.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static readonly List<GameObject> nodes = new List<GameObject>();

        /// <summary>The board nodes the object stands on, as "a5/b17".</summary>
        public static string NodeAt(GameObject o)
        {
            if (o.GetComponent<Collider>() == null) return null;
            var on = nodes.Where(n => !n.destroyed() && n != o && Vector3.Distance(n.transform.position, o.transform.position) < 0.15f).Select(n => n.name).ToList();
            return on.Count == 0 ? null : string.Join("/", on);
        }

        static bool destroyed(this GameObject o) => o == null;

        static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
        {
            var o = new GameObject(name);
            o.transform.position = new Vector3(x, y, 0);
            if (parent != null) o.transform.parent = parent.transform;
            return o;
        }

        static GameObject Node(string name, Vector3 position)
        {
            var o = Obj(name);
            o.transform.position = position;
            nodes.Add(o);
            return o;
        }

        static Text Label(string name, string text = "", GameObject parent = null)
        {
            var t = Obj(name, parent).AddComponent<Text>();
            t.text = text;
            return t;
        }

        static Image Picture(string name, GameObject parent = null, float x = 0, float y = 0)
        {
            var i = Obj(name, parent, x, y).AddComponent<Image>();
            i.sprite = new Sprite(name);
            return i;
        }

        static Button Press(string name, UnityAction onClick, GameObject parent = null)
        {
            var b = Obj(name, parent).AddComponent<Button>();
            b.gameObject.AddComponent<Image>();
            if (onClick != null) b.onClick.AddListener(onClick);
            return b;
        }

        static Dropdown List(string name, UnityAction<int> onChange, int value = 0)
        {
            var d = Obj(name).AddComponent<Dropdown>();
            d.value = value;
            if (onChange != null) d.onValueChanged.AddListener(onChange);
            return d;
        }

        static AudioClip Clip(string name) => new AudioClip(name);

        static Sprite Art(string name) => new Sprite(name);

        static T With<T>(GameObject o) where T : Component, new() => o.AddComponent<T>();

        static T Script<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
        {
            var o = Obj(name, parent);
            o.AddComponent<AudioSource>();
            return o.AddComponent<T>();
        }

        static GameObject Pawn(string name, string tag, string material, float x, float y)
        {
            var o = Obj(name, null, x, y);
            o.tag = tag;
            o.AddComponent<MeshRenderer>().material = new Material(material);
            o.AddComponent<Collider>().size = new Vector3(0.8f, 0.8f, 1);
            o.AddComponent<AnimationScript>();
            return o;
        }

        static void Camera()
        {
            var o = Obj("Main Camera");
            o.tag = "MainCamera";
            o.transform.position = new Vector3(0, 0, -10);
            o.AddComponent<Camera>();
        }

        static void Begin()
        {
            nodes.Clear();
            Camera();
        }

        public static void OptionsMenu()
        {
            Begin();
            var settings = Script<PlayerSettings>("PlayerSettings");
            settings.DrpBoardSize = List("DrpBoardSize", settings.DrpBoardSize_IndexChanged);
            settings.DrpPlaywith = List("DrpPlaywith", settings.DrpPlaywith_IndexChanged);
            settings.DrpNoofBirds = List("DrpNoofBirds", settings.DrpBirdsToMvoe, 2);
            settings.DrpInitialMove = List("DrpInitialMove", settings.DrpInitialMove_IndexChanged);
            Press("btnStart", settings.StartPlayAshtaChamma);
            Press("btnBack", settings.BacktoHomepage);
            Obj("otherbird");

            var sound = Script<SliderValue>("SliderValue");
            sound.mainSlider = Obj("SliderSound").AddComponent<Slider>();
            sound.settingSound = Clip("settingSound");

            var preference = Script<SetMyPreference>("SetMyPreference");
            preference.settingSound = Clip("settingSound");
            preference.redpawn = Pawn("redpawn", "Untagged", "red", -3, -6);
            preference.bluepawn = Pawn("bluepawn", "Untagged", "blue", -1, -6);
            preference.purplepawn = Pawn("purplepawn", "Untagged", "purple", 1, -6);
            preference.greenpawn = Pawn("greenpawn", "Untagged", "green", 3, -6);
            preference.targetMaterial = Pawn("targetpawn", "Untagged", "default", 0, -4);
            Press("btnRed", preference.ChangeColortoRed);
            Press("btnBlue", preference.ChangeColortoBlue);
            Press("btnPurple", preference.ChangeColortoPurple);
            Press("btnGreen", preference.ChangeColortoGreen);

            var country = Script<Example>("Example");
            country.CountryList = List("CountryList", null);
            country.Flag = Picture("Flag");
            country.countryText = Label("countryText");

            var profile = Script<UserProfile>("UserProfile");
            Obj("DisplayName").AddComponent<InputField>();
            profile.countryNameInDatabase = Label("txtCountryName");
            profile.countryFlagInDatabase = Picture("imgCountryFlag");
            profile.txtChipsCount = Label("txtChipsCount");

            var coins = Script<CoinMove>("CoinMove");
            coins.coinsSoundMP3 = Clip("coinsSoundMP3");
            coins.coinsSoundWAV = Clip("coinsSoundWAV");
            coins.Coins = Label("txtCoins");
            Press("btnCoins", coins.PlaySoundeffects);

            var scenes = Script<TogglePanelButton>("SceneButtons");
            Press("btnOffline", () => scenes.LoadScene("LargeBoard"));
            Press("btnOnline", () => scenes.LoadScene("TwoPlayers"));
        }

        public static void GameOver()
        {
            Begin();
        }
    }
}
