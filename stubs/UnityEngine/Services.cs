/*
 * Stand-in for the Unity engine's services (not Unity's code): Time, Screen, Input (set by the
 * host), an orthographic Camera, Debug, Application, Random, PlayerPrefs kept in a file,
 * Resources and SceneManager (served by what the host registered), the assets, and the audio,
 * particle and 2D body components, which print or keep what is asked of them.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)EngineHost.now;
    }

    public static class Screen
    {
        /// <summary>
        /// These can be set and default to a fixed 720 by 1280, while Unity's width and height are
        /// read-only and report the actual display.
        /// </summary>
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) => EngineHost.keysDown.Contains(key);
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// This returns the first Camera on an active object, with no tag check, while Unity's
        /// Camera.main returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => (Camera)Object.FindObjectOfType(typeof(Camera));

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float half = Screen.height / 2f;
            var eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) / half * orthographicSize,
                eye.y + (position.y - half) / half * orthographicSize, eye.z + position.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Output(message?.ToString());
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("Open URL " + url);

        public static void Quit()
        {
            Debug.Log("Application quit");
            EngineHost.QuitRequested = true;
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    /// <summary>Kept in a JSON file, written at every change, so that it lasts from one start to the next.</summary>
    public static class PlayerPrefs
    {
        static string path = "PlayerPrefs.json";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values => values ?? (values = Load());

        internal static void Open(string file)
        {
            path = file;
            values = null;
        }

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
                    loaded[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : (object)pair.Value.GetString();
            return loaded;
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            File.WriteAllText(path, JsonSerializer.Serialize(Values));
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(path);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => EngineHost.resources.TryGetValue(path, out var asset) ? asset : null;
    }

    /// <summary>Missing art: a named blank placeholder.</summary>
    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public bool mute { get; set; }

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute) Debug.Log("Sound " + clip.name);
        }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Particles " + name + " play");
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("Particles " + name + " stop");
        }
    }

    /// <summary>Keeps isKinematic and the sum of the forces added; no physics is simulated.</summary>
    public sealed class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public Vector2 addedForce { get; private set; }

        public void AddForce(Vector2 force) => addedForce = new Vector2(addedForce.x + force.x, addedForce.y + force.y);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => EngineHost.pendingScene = sceneName;
    }
}

namespace UnityEngine.UI
{
    public sealed class Image : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public sealed class Text : Component
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (var call in calls.ToArray())
                call();
        }
    }
}
