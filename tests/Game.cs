using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Firebase.Database;
using UnityEngine;
using UnityEngine.UI;

namespace Tests
{
    /// <summary>
    /// Starts the Player afresh for a test, as a new run of the program would, and types its commands.
    /// The game's statics go back to the values they had when the process started.
    /// </summary>
    public class Game
    {
        static Dictionary<FieldInfo, object> initialStatics;
        readonly StringWriter output = new StringWriter();

        public Game(string scene = "optionsMenu", string user = "player1", int seed = 1)
        {
            ResetStatics();
            PlayerPrefs.DeleteAll();
            FirebaseDatabase.DefaultInstance.Clear();
            Engine.DrawnLines.Clear();
            Engine.QuitRequested = false;
            AudioListener.volume = 1;
            UnityEngine.Random.InitState(seed);
            Engine.Output = output;
            Player.Session.Start(user, scene);
        }

        public string Log => output.ToString();

        /// <summary>Types the commands, one a line, and gives what they printed.</summary>
        public string Do(params string[] commands)
        {
            int from = output.GetStringBuilder().Length;
            foreach (var c in commands) Player.Session.Execute(c);
            return output.ToString().Substring(from);
        }

        public GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

        public T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();

        /// <summary>The board nodes the object stands on, as "a5/b17".</summary>
        public string On(string name) => Player.Scenes.NodeAt(Obj(name));

        public string Text(string name) => Get<Text>(name) is Text t ? t.text : Get<InputField>(name).text;

        public object Db(string path)
        {
            object value = null;
            Engine.Run(() => FirebaseDatabase.DefaultInstance.GetReference(path).GetValueAsync().ContinueWith(t => value = t.Result.Value));
            return value;
        }

        public void Set(string path, object value) => Engine.Run(() => FirebaseDatabase.DefaultInstance.GetReference(path).SetValueAsync(value));

        public string Scene => Engine.SceneName(Engine.ActiveSceneIndex);

        /// <summary>Runs frames until the condition holds, at most the given seconds of game time.</summary>
        public bool Until(Func<bool> condition, float seconds = 30)
        {
            for (int i = 0; i < seconds * 60; i++)
            {
                if (condition()) return true;
                Engine.Frames(1);
            }
            return condition();
        }

        static void ResetStatics()
        {
            var fields = typeof(TouchCheck).Assembly.GetTypes()
                .Where(t => !t.IsGenericTypeDefinition)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly);
            if (initialStatics == null)
            {
                initialStatics = fields.ToDictionary(f => f, f => Copy(f.GetValue(null)));
                return;
            }
            foreach (var kv in initialStatics) kv.Key.SetValue(null, Copy(kv.Value));
        }

        static object Copy(object value) => value is IList list ? Activator.CreateInstance(value.GetType(), list) : value;
    }
}

namespace Tests
{
    /// <summary>Helpers for the offline board: loaded dice and positions the scene itself can reach.</summary>
    public static class Board
    {
        static readonly int[] faces = { 1, 2, 3, 4, 8 };

        /// <summary>
        /// Seeds Random so that the next throws show the values: a throw draws a face each frame for half
        /// a second, and the last draw stands.
        /// </summary>
        public static void LoadDice(params int[] values) => LoadDice(31, values);

        /// <summary>Seeds Random for throws that draw the given number of faces each.</summary>
        public static void LoadDice(int draws, int[] values)
        {
            for (int seed = 0; ; seed++)
            {
                var r = new System.Random(seed);
                var thrown = new int[values.Length];
                for (int i = 0; i < draws * values.Length; i++) thrown[i / draws] = faces[r.Next(0, 5)];
                if (thrown.SequenceEqual(values))
                {
                    UnityEngine.Random.InitState(seed);
                    return;
                }
            }
        }

        /// <summary>Throws player one's dice for the value and waits for it to stand.</summary>
        public static string Throw(this Game game, params int[] value)
        {
            LoadDice(value);
            return game.Do("tap p1Dice", "wait 0.6");
        }

        /// <summary>Puts the pawn on its side's node, as moves would have.</summary>
        public static void Place(this Game game, string pawn, int node)
        {
            var type = typeof(TouchCheck).Assembly.GetType("Move" + pawn);
            type.GetField("CurrentCheckBox").SetValue(null, node);
            game.Obj(pawn).transform.position = game.Obj((pawn.StartsWith("p1") ? "a" : "b") + node).transform.position;
        }

        /// <summary>Sends the pawn to wait with the captured, as the opponent's capture would.</summary>
        public static void Capture(Game game, string pawn)
        {
            bool mine = pawn.StartsWith("p1");
            typeof(TouchCheck).Assembly.GetType("Move" + pawn).GetField("CurrentCheckBox").SetValue(null, -8);
            game.Obj(pawn).transform.position = game.Obj(mine ? "p2capturedparking" : "p1capturedparking").transform.position;
            (mine ? TouchCheck.p1PlayListOnboard : TouchCheck.p2PlayListOnboard).Remove(pawn);
            (mine ? TouchCheck.p2Captured : TouchCheck.p1Captured).Add(pawn);
        }

        public static int Node(string pawn) => (int)typeof(TouchCheck).Assembly.GetType("Move" + pawn).GetField("CurrentCheckBox").GetValue(null);

        /// <summary>
        /// Starts LargeBoard against the device and plays until p1a has entered at a0 on an 8 and
        /// player one may throw again.
        /// </summary>
        public static Game Entered()
        {
            var game = new Game("LargeBoard");
            game.Until(() => TouchCheck.AcceptDiceClicks && game.Obj("p1Dice").GetComponent<UnityEngine.Renderer>().enabled);
            game.Throw(8);
            game.Do("tap p1a");
            game.Until(() => TouchCheck.AcceptDiceClicks && TouchCheck.P1CurrentDiceValue == 0);
            return game;
        }
    }
}
