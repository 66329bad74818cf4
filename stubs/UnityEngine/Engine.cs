// Stand-in for the Unity engine's player loop: scenes, frames, Awake/Start/Update, coroutines, and a
// single-thread task scheduler so that task continuations run on the loop's thread between frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly LoopScheduler scheduler = new LoopScheduler();
        static int sceneCounter;
        static int pendingScene = -1;
        static bool building;

        public static TextWriter Output { get; set; } = Console.Out;
        public static bool QuitRequested { get; set; }
        public static int FrameCount { get; private set; }
        public static int LoadCount => sceneCounter;
        public static int ActiveSceneIndex { get; private set; } = -1;
        public static List<(Vector3 from, Vector3 to)> DrawnLines { get; } = new List<(Vector3, Vector3)>();

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));

        public static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].name : null;

        public static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Added(MonoBehaviour b)
        {
            behaviours.Add(b);
            if (!building && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                b.Call("Awake");
            }
        }

        internal static GameObject Find(string name) => objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);

        /// <summary>Runs an action on the loop's thread, as a task of its scheduler, then runs what it queued.</summary>
        public static void Run(Action action)
        {
            var task = new Task(action);
            task.Start(scheduler);
            scheduler.Pump();
            if (task.IsFaulted) LogException(task.Exception.InnerException);
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("Scene " + index + " is not in the build");
            pendingScene = index;
        }

        /// <summary>Loads a scene at once: the old scene's objects go, the builder runs, Awake follows.</summary>
        public static void LoadNow(int index) => Run(() => Load(index));

        static void Load(int index)
        {
            {
                // The old scene's objects are only flagged as destroyed. Unlike a Unity scene
                // change, no OnDisable or OnDestroy runs on them.
                foreach (var o in objects) o.destroyed = true;
                objects.Clear();
                behaviours.Clear();
                coroutines.Clear();
                sceneCounter++;
                ActiveSceneIndex = index;
                Output.WriteLine("[scene] " + scenes[index].name);
                building = true;
                try
                {
                    scenes[index].build();
                }
                finally
                {
                    building = false;
                }
                AwakeAll();
            }
        }

        static void AwakeAll()
        {
            foreach (var b in behaviours.ToList())
            {
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
            }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++) Run(Frame);
        }

        public static void Wait(float seconds) => Frames((int)Math.Ceiling(seconds / Time.deltaTime - 1e-4));

        static void Frame()
        {
            FrameCount++;
            Time.frames++;
            AwakeAll();
            var live = behaviours.Where(Live).ToList();
            foreach (var b in live)
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (var b in live)
            {
                // Once a load has been requested, the remaining behaviours skip Update for the
                // rest of this frame. Unity keeps running Update on the old scene until the load
                // takes effect.
                if (Live(b) && pendingScene < 0) b.Call("Update");
            }
            foreach (var c in coroutines.ToList())
            {
                if (!c.done && c.resumeFrame <= FrameCount) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Load(index);
            }
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>
        /// A WaitForSeconds is turned into a frame count at a fixed 60 frames per second, so a
        /// given wait always spans the same number of frames. Unity's WaitForSeconds measures
        /// scaled game time instead.
        /// </summary>
        static void Step(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return;
            }
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            // After a WaitForSeconds, the first frame whose time is at least the wait's end; else the next frame.
            c.resumeFrame = FrameCount + (c.routine.Current is WaitForSeconds w ? Math.Max(1, (int)Math.Ceiling(w.seconds * 60 - 1e-3)) : 1);
        }

        internal static void Log(string line) => Output.WriteLine(line);

        internal static void LogException(Exception e) => Output.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " (in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");

        sealed class LoopScheduler : TaskScheduler
        {
            readonly Queue<Task> queue = new Queue<Task>();

            protected override void QueueTask(Task task)
            {
                lock (queue) queue.Enqueue(task);
            }

            // Never inline: a continuation waits its turn and is never nested in another.
            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => false;

            protected override IEnumerable<Task> GetScheduledTasks()
            {
                lock (queue) return queue.ToArray();
            }

            public void Pump()
            {
                while (true)
                {
                    Task next;
                    lock (queue)
                    {
                        if (queue.Count == 0) return;
                        next = queue.Dequeue();
                    }
                    TryExecuteTask(next);
                }
            }
        }
    }
}
