// Stand-in for Firebase's realtime database: one tree of values in memory, shared by everything in
// the process. Continuations and ValueChanged handlers run through TaskScheduler.Current, so they run
// on the game loop's thread, queued, never nested in the write that caused them. A handler's
// exception is logged, as Unity's console shows it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther
    }

    public class AppOptions
    {
        public Uri DatabaseUrl { get; internal set; }
    }

    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

        public AppOptions Options { get; } = new AppOptions();

        /// <summary>
        /// Always reports Available at once, whereas Firebase checks the platform's dependencies,
        /// may try to fix them and can report an unavailable status.
        /// </summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        // The URL is kept and changes nothing: there is one database in memory.
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string url) => app.Options.DatabaseUrl = new Uri(url);

        public static void SetEditorDatabaseUrl(this FirebaseApp app, Uri url) => app.Options.DatabaseUrl = url;
    }
}

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        internal readonly Dictionary<string, object> root = new Dictionary<string, object>();
        internal readonly List<(string path, EventHandler<ValueChangedEventArgs> handler, object last)> listeners = new List<(string, EventHandler<ValueChangedEventArgs>, object)>();
        long pushCount;

        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference RootReference => new DatabaseReference(this, "");

        public DatabaseReference GetReference(string path) => RootReference.Child(path);

        /// <summary>Empties the tree and drops the listeners.</summary>
        public void Clear()
        {
            root.Clear();
            listeners.Clear();
        }

        /// <summary>
        /// These keys are not in the 20-character form of Firebase push IDs: a prefix, the UTC tick
        /// count in hex and a four-digit counter.
        /// </summary>
        internal string NewKey() => "-K" + DateTime.UtcNow.Ticks.ToString("x") + Interlocked.Increment(ref pushCount).ToString("D4");

        internal static string[] Split(string path) => path.Split('/', StringSplitOptions.RemoveEmptyEntries);

        internal object Read(string path)
        {
            object node = root;
            foreach (var key in Split(path))
            {
                if (!(node is Dictionary<string, object> d) || !d.TryGetValue(key, out node)) return null;
            }
            return node is Dictionary<string, object> map && map.Count == 0 ? null : node;
        }

        internal void Write(string path, object value)
        {
            var keys = Split(path);
            if (keys.Length == 0)
            {
                root.Clear();
                if (Normalize(value) is Dictionary<string, object> all) foreach (var kv in all) root[kv.Key] = kv.Value;
                return;
            }
            var node = root;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                if (!(node.TryGetValue(keys[i], out var next) && next is Dictionary<string, object> d))
                {
                    d = new Dictionary<string, object>();
                    node[keys[i]] = d;
                }
                node = d;
            }
            var v = Normalize(value);
            if (v == null) node.Remove(keys[^1]);
            else node[keys[^1]] = v;
            Prune(root);
        }

        static bool Prune(Dictionary<string, object> node)
        {
            foreach (var key in node.Keys.ToList())
            {
                if (node[key] is Dictionary<string, object> d && Prune(d)) node.Remove(key);
            }
            return node.Count == 0;
        }

        // A copy of the value, maps as string-keyed dictionaries, so that no caller shares the tree.
        internal static object Normalize(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case System.Collections.IDictionary map:
                    var d = new Dictionary<string, object>();
                    foreach (System.Collections.DictionaryEntry e in map)
                    {
                        var v = Normalize(e.Value);
                        if (v != null) d[e.Key.ToString()] = v;
                    }
                    return d.Count == 0 ? null : d;
                case int or short or byte or uint:
                    return Convert.ToInt64(value);
                case float f:
                    return (double)f;
                default:
                    return value;
            }
        }

        internal static bool Same(object a, object b)
        {
            if (a is Dictionary<string, object> da && b is Dictionary<string, object> db)
            {
                return da.Count == db.Count && da.All(kv => db.TryGetValue(kv.Key, out var v) && Same(kv.Value, v));
            }
            return Equals(a, b);
        }

        internal static object Copy(object value) => value is Dictionary<string, object> d ? d.ToDictionary(kv => kv.Key, kv => Copy(kv.Value)) : value;

        /// <summary>Queues each listener whose value changed, on the caller's task scheduler.</summary>
        internal void Notify()
        {
            for (int i = 0; i < listeners.Count; i++)
            {
                var (path, handler, last) = listeners[i];
                var now = Copy(Read(path));
                if (Same(last, now)) continue;
                listeners[i] = (path, handler, now);
                Fire(path, handler, now);
            }
        }

        internal void Fire(string path, EventHandler<ValueChangedEventArgs> handler, object value)
        {
            var reference = new DatabaseReference(this, path);
            var args = new ValueChangedEventArgs(new DataSnapshot(reference, value));
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (listeners.Any(l => l.handler == handler && l.path == path)) handler(reference, args);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Current);
        }
    }

    public class DatabaseReference
    {
        readonly FirebaseDatabase database;
        readonly string path;

        internal DatabaseReference(FirebaseDatabase database, string path)
        {
            this.database = database;
            this.path = string.Join("/", FirebaseDatabase.Split(path));
        }

        public string Key
        {
            get
            {
                var keys = FirebaseDatabase.Split(path);
                return keys.Length == 0 ? null : keys[^1];
            }
        }

        public DatabaseReference Child(string pathString) => new DatabaseReference(database, path + "/" + pathString);

        public DatabaseReference Push() => Child(database.NewKey());

        public Task SetValueAsync(object value)
        {
            // The write is applied before returning and the task is already complete and never
            // faults; Firebase completes it once the server answers and faults it when, for
            // example, security rules deny the write.
            database.Write(path, value);
            database.Notify();
            return Task.CompletedTask;
        }

        // Each key may be a path below this reference.
        public Task UpdateChildrenAsync(IDictionary<string, object> update)
        {
            foreach (var kv in update) database.Write(path + "/" + kv.Key, kv.Value);
            database.Notify();
            return Task.CompletedTask;
        }

        public Task RemoveValueAsync() => SetValueAsync(null);

        public Task<DataSnapshot> GetValueAsync() => Task.FromResult(new DataSnapshot(this, FirebaseDatabase.Copy(database.Read(path))));

        // A handler gets the current value when it is added, and again after each change under its path.
        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add
            {
                var now = FirebaseDatabase.Copy(database.Read(path));
                database.listeners.Add((path, value, now));
                database.Fire(path, value, now);
            }
            remove
            {
                int i = database.listeners.FindIndex(l => l.path == path && l.handler == value);
                if (i >= 0) database.listeners.RemoveAt(i);
            }
        }

        /// <summary>
        /// Gives only "/" and the path; Firebase returns the full URL of the location, database
        /// host included.
        /// </summary>
        public override string ToString() => "/" + path;
    }

    public class DataSnapshot
    {
        readonly object value;

        internal DataSnapshot(DatabaseReference reference, object value)
        {
            Reference = reference;
            this.value = value;
        }

        public DatabaseReference Reference { get; }

        /// <summary>Null where nothing is stored; a map of the children where there are some.</summary>
        public object Value => value;

        public bool HasChildren => value is Dictionary<string, object>;

        public DataSnapshot Child(string path)
        {
            object node = value;
            foreach (var key in FirebaseDatabase.Split(path))
            {
                if (!(node is Dictionary<string, object> d) || !d.TryGetValue(key, out node))
                {
                    node = null;
                    break;
                }
            }
            return new DataSnapshot(Reference.Child(path), node);
        }
    }

    public class DatabaseError
    {
        public string Message { get; }

        public DatabaseError(string message)
        {
            Message = message;
        }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(DataSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public DataSnapshot Snapshot { get; }
        /// <summary>
        /// Always null: listens here never fail, whereas Firebase sets this when a listen is
        /// cancelled, for instance by security rules.
        /// </summary>
        public DatabaseError DatabaseError => null;
    }
}

namespace Firebase.Auth
{
    public class FirebaseUser
    {
        public string UserId { get; internal set; }
    }

    /// <summary>Sign-in stand-in: the signed-in player is whoever the host says it is.</summary>
    public class FirebaseAuth
    {
        public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

        /// <summary>
        /// A user is signed in from the start, as player1 until SignIn changes it; in Firebase
        /// CurrentUser is null until someone signs in.
        /// </summary>
        public FirebaseUser CurrentUser { get; } = new FirebaseUser { UserId = "player1" };

        public void SignIn(string userId) => CurrentUser.UserId = userId;
    }
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        // Runs the continuation on the game loop's thread, queued as the other callbacks here.
        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation) => task.ContinueWith(continuation, TaskScheduler.Current);
    }
}
