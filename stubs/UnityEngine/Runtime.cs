// Stand-in for the Unity engine: time, input, camera and physics, rendering, audio, saved
// preferences, resources, logging and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static long frames;

        /// <summary>
        /// Game time advances a fixed 1/60 s per simulated frame, where Unity measures real time.
        /// </summary>
        public static float time => (float)(frames / 60.0);
        public static float deltaTime => 1f / 60f;
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Input
    {
        static bool pressed;

        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// There are never touches here, unlike Unity on a touch device, so only the mouse path
        /// runs.
        /// </summary>
        public static int touchCount => 0;

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;

        /// <summary>Presses the mouse button at a point for the next frame.</summary>
        public static void Press(Vector3 point)
        {
            mousePosition = point;
            pressed = true;
        }

        internal static void EndFrame() => pressed = false;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size that the host may set, where Unity reports the display's.
        /// </summary>
        public static Resolution currentResolution { get; set; } = new Resolution { width = 1080, height = 1920 };
    }

    /// <summary>
    /// Looks down the z axis: a screen point (x, y) is the world point (x, y), so touching an object
    /// means pressing at its position.
    /// </summary>
    public class Camera : Behaviour
    {
        public float aspect { get; set; } = 1;

        public static Camera main => Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 point) => new Ray(new Vector3(point.x, point.y, transform.position.z), Vector3.forward);
    }

    /// <summary>A box of the given size around its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size { get; set; } = Vector3.one;
        public bool enabled { get; set; } = true;
    }

    public static class Physics
    {
        /// <summary>
        /// Ray direction is ignored and every collider is an axis-aligned box, so only hits ahead
        /// along z count. Unity follows the ray's direction and each collider's real shape.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            bool found = false;
            foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy).ToList())
            {
                var c = o.GetComponent<Collider>();
                if (c == null || !c.enabled) continue;
                Vector3 p = o.transform.position;
                if (Math.Abs(ray.origin.x - p.x) > c.size.x / 2 || Math.Abs(ray.origin.y - p.y) > c.size.y / 2) continue;
                float distance = p.z - ray.origin.z;
                if (distance < 0 || distance > maxDistance || (found && distance >= hit.distance)) continue;
                hit = new RaycastHit { transform = o.transform, collider = c, distance = distance };
                found = true;
            }
            return found;
        }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        /// <summary>
        /// Only logs the clip name, where Unity plays the sound.
        /// </summary>
        public void Play()
        {
            string clipName = clip?.name ?? "(none)";
            Engine.Log("[sound] " + clipName);
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();

        /// <summary>
        /// Does nothing, and values never reach disk, where Unity writes them to storage.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Loads Resources/NAME.* whatever its case; null when there is no such file.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue(path, out var asset))
            {
                string file = Directory.Exists(Folder)
                    ? Directory.EnumerateFiles(Folder).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), path, StringComparison.OrdinalIgnoreCase))
                    : null;
                if (file == null) return null;
                string name = Path.GetFileNameWithoutExtension(file);
                asset = typeof(T) == typeof(AudioClip) ? new AudioClip(name) : new Sprite(name);
                loaded[path] = asset;
            }
            return asset as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log("[log] " + message);
        public static void LogError(object message) => Engine.Log("[error] " + message);
        public static void LogException(Exception exception) => Engine.LogException(exception);

        // Draws nothing, as a Game view without gizmos: the line is only recorded.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) => Engine.DrawnLines.Add((start, end));
    }

    public static class Application
    {
        /// <summary>
        /// Only sets a flag and logs, where Unity closes the player.
        /// </summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.Log("[quit]");
        }
    }
}
