// Stand-in for the rest of the Unity engine that the game's scripts use: Input (set by the host),
// PlayerPrefs (kept in a plain file whose path the GAME_PREFS environment variable chooses),
// Debug, Application, QualitySettings, Screen, and the Animator, AudioSource and ParticleSystem
// components, which only record what was asked of them: no sound and no drawing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The host sets the state; edges and touches last one frame.</summary>
    public static class Input
    {
        static bool held, down, up;
        static string key;
        static Touch[] current = new Touch[0];

        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(string name) => key == name;
        public static int touchCount => current.Length;
        public static Touch[] touches => current;

        public static void Press() { held = true; down = true; }
        public static void Release() { held = false; up = true; }
        public static void PressKey(string name) => key = name;
        public static void SetTouches(params Touch[] touches) => current = touches;

        internal static void EndFrame()
        {
            down = up = false;
            key = null;
            current = new Touch[0];
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string path => Environment.GetEnvironmentVariable("GAME_PREFS") ?? Path.Combine(Path.GetTempPath(), "game-prefs.txt");

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2))
                        values[line[0]] = int.Parse(line[1]);
                return values;
            }
        }

        public static IEnumerable<KeyValuePair<string, int>> All => Values.OrderBy(p => p.Key, StringComparer.Ordinal);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
        /// <summary>Forgets what is in memory, so the next get reads the file again.</summary>
        public static void Reload() => values = null;
    }

    /// <summary>Errors go to standard error; plain messages are dropped.</summary>
    public static class Debug
    {
        public static void Log(object message) { }
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Screen
    {
        public static bool fullScreen;
    }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly HashSet<string> triggers = new HashSet<string>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static int StringToHash(string name)
        {
            int hash = name.Aggregate(17, (h, c) => h * 31 + c);
            names[hash] = name;
            return hash;
        }

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetTrigger(int id) => triggers.Add(names[id]);
        public void ResetTrigger(int id) => triggers.Remove(names[id]);
        public void SetFloat(string name, float value) => floats[name] = value;
        public bool IsSet(string trigger) => triggers.Contains(trigger);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public float simulated { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Simulate(float t, bool withChildren, bool restart) => simulated = restart ? t : simulated + t;
    }

    /// <summary>Stand-in for the platform's sign-in service: it signs the local user in at once.</summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback) => callback(true);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Scrollbar : Behaviour { public float size = 1; }
    public class Image : Behaviour { public Color color = Color.white; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>No pointer is ever over a UI object here.</summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public bool IsPointerOverGameObject() => false;
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>Only named by a using directive in the scripts.</summary>
    public class GameCenterPlatform { }
}
