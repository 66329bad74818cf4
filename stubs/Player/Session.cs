// Stand-in for the Unity player: registers the scenes, runs frames and carries out typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Firebase.Auth;
using Firebase.Database;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class Session
    {
        static bool registered;

        /// <summary>Registers the scenes in build order and signs the player in.</summary>
        public static void Start(string user, string scene)
        {
            if (!registered)
            {
                registered = true;
                Engine.RegisterScene("optionsMenu", Scenes.OptionsMenu);
                Engine.RegisterScene("LargeBoard", Scenes.LargeBoard);
                Engine.RegisterScene("TwoPlayers", Scenes.TwoPlayers);
                Engine.RegisterScene("SmallBoardGame", Scenes.SmallBoardGame);
                Engine.RegisterScene("GameOver", Scenes.GameOver);
            }
            FirebaseAuth.DefaultInstance.SignIn(user);
            Execute("load " + scene);
        }

        /// <summary>Carries out one command line; false once the program is to end.</summary>
        public static bool Execute(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string arg = words.Length > 1 ? words[1] : null;
            string rest = words.Length > 2 ? words[2] : null;
            try
            {
                switch (words[0])
                {
                    case "load":
                        int index = Engine.SceneIndex(arg);
                        if (index < 0) throw new ArgumentException("no scene " + arg);
                        Engine.LoadNow(index);
                        Engine.Frames(1);
                        break;
                    case "frames":
                        Engine.Frames(int.Parse(arg));
                        break;
                    case "wait":
                        Engine.Wait(Number(arg));
                        break;
                    case "tap":
                        var target = Find(arg);
                        Act(() => Input.Press(target.transform.position));
                        break;
                    case "click":
                        var button = Component<Button>(arg);
                        Act(() => button.Press());
                        break;
                    case "select":
                        var list = Component<Dropdown>(arg);
                        Act(() => list.value = int.Parse(rest));
                        break;
                    case "slide":
                        var slider = Component<Slider>(arg);
                        Act(() => slider.value = Number(rest));
                        break;
                    case "type":
                        var field = Component<InputField>(arg);
                        Act(() => field.text = rest ?? "");
                        break;
                    case "show":
                        if (arg == null) ShowTexts();
                        else Show(Find(arg));
                        break;
                    case "prefs":
                        if (words.Length > 2) PlayerPrefs.SetString(arg, rest);
                        Print(arg + " = " + (PlayerPrefs.HasKey(arg) ? PlayerPrefs.GetString(arg, PlayerPrefs.GetFloat(arg).ToString(CultureInfo.InvariantCulture)) : "(none)"));
                        break;
                    case "db":
                        var reference = FirebaseDatabase.DefaultInstance.GetReference(arg ?? "");
                        if (words.Length > 2) Act(() => reference.SetValueAsync(rest == "null" ? null : rest));
                        Engine.Run(() => reference.GetValueAsync().ContinueWith(t => Print(arg + " = " + Json(t.Result.Value))));
                        break;
                    case "quit":
                        return false;
                    default:
                        Print("unknown command: " + words[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                Print("error: " + e.Message);
            }
            return !Engine.QuitRequested;
        }

        // A frame passes after an action, and another after a scene it loads, so that its Start runs.
        static void Act(Action action)
        {
            int scene = Engine.LoadCount;
            Engine.Run(action);
            Engine.Frames(1);
            if (Engine.LoadCount != scene) Engine.Frames(1);
        }

        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        static void Print(string line) => Engine.Output.WriteLine(line);

        static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy)
                ?? Engine.Objects.FirstOrDefault(o => o.name == name)
                ?? throw new ArgumentException("no object " + name);
        }

        static T Component<T>(string name) where T : class
        {
            return Find(name).GetComponent<T>() ?? throw new ArgumentException(name + " has no " + typeof(T).Name);
        }

        static void Show(GameObject o)
        {
            var parts = new List<string> { o.name + ":", o.activeInHierarchy ? "active" : "hidden", "pos " + o.transform.position };
            string node = Scenes.NodeAt(o);
            if (node != null) parts.Add("on " + node);
            parts.Add("rot " + o.transform.rotation);
            parts.Add("scale " + o.transform.localScale);
            if (o.GetComponent<Text>() is Text t) parts.Add("text \"" + t.text + "\"");
            if (o.GetComponent<InputField>() is InputField f) parts.Add("text \"" + f.text + "\"");
            if (o.GetComponent<Image>() is Image i) parts.Add("sprite " + (i.sprite?.name ?? "none") + (i.enabled ? "" : " (disabled)"));
            if (o.GetComponent<Renderer>() is Renderer r)
            {
                if (r is SpriteRenderer sr) parts.Add("sprite " + (sr.sprite?.name ?? "none"));
                if (r.material != null) parts.Add("material " + r.material.name);
                parts.Add(r.enabled ? "rendered" : "not rendered");
            }
            if (o.GetComponent<Selectable>() is Selectable s) parts.Add(s.interactable ? "interactable" : "not interactable");
            if (o.GetComponent<Dropdown>() is Dropdown d && d.options.Count > 0) parts.Add("value " + d.value + " \"" + d.options[d.value].text + "\"");
            if (o.GetComponent<Slider>() is Slider sl) parts.Add("value " + sl.value.ToString(CultureInfo.InvariantCulture));
            Print(string.Join(" ", parts));
        }

        static void ShowTexts()
        {
            foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                string text = o.GetComponent<Text>()?.text ?? o.GetComponent<InputField>()?.text;
                if (!string.IsNullOrEmpty(text)) Print(o.name + ": " + text);
            }
        }

        static string Json(object value)
        {
            if (value is IDictionary<string, object> map)
            {
                return "{" + string.Join(", ", map.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => kv.Key + ": " + Json(kv.Value))) + "}";
            }
            return value == null ? "null" : value is string s ? "\"" + s + "\"" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
