// Stand-in for the Unity engine's runtime services that the scripts call: PlayerPrefs, Time,
// Input, Screen, SystemInfo, Application, Debug, GUI, scenes, cameras, sprites, audio and video.
// A renderer is not rebuilt: what only draws does nothing.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Typed key/value store. Save writes every key to the file named by the PLAYERPREFS_FILE
    /// environment variable (default PlayerPrefs.txt in the working folder); the first access
    /// reads it back, so a second run goes on from the first.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string path && path != "" ? path : "PlayerPrefs.txt";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var part = line.Split('\t');
                        if (part.Length != 3) continue;
                        var key = Uri.UnescapeDataString(part[1]);
                        var text = Uri.UnescapeDataString(part[2]);
                        var inv = System.Globalization.CultureInfo.InvariantCulture;
                        values[key] = part[0] == "i" ? int.Parse(text, inv) : part[0] == "f" ? float.Parse(text, inv) : (object)text;
                    }
                return values;
            }
        }

        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => values = new Dictionary<string, object>();

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
            {
                var kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                var text = Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture);
                lines.Add(kind + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(text));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Settable here and fixed at one sixtieth of a second unless the host changes it. In Unity
        /// deltaTime is read-only and measured every frame.
        /// </summary>
        public static float deltaTime { get; set; } = 1f / 60f;
        public static float time => (float)Engine.time;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
    }

    public static class Input
    {
        /// <summary>
        /// This stub only ever reports button 0. Unity also reports the right and middle buttons, 1
        /// and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var v) ? v : 0;
        /// <summary>
        /// This stub returns the same value as GetAxis. In Unity, GetAxis smooths keyboard and
        /// joystick input and GetAxisRaw does not.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static Vector2 mouseScrollDelta => new Vector2(0, GetAxis("Mouse ScrollWheel"));
        public static int touchCount => Engine.touches.Length;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public static class Screen
    {
        /// <summary>
        /// Settable here, with a fixed default. In Unity width and height are read-only and report
        /// the real window.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;

        public static bool fullScreen
        {
            get => fullScreenMode != FullScreenMode.Windowed;
            set => fullScreenMode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
        }
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        /// <summary>Desktop unless the host sets it.</summary>
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>Saves PlayerPrefs and tells the host to stop.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            quitting?.Invoke();
        }

        internal static void ClearHandlers() => quitting = null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class ReflectionProbe : Behaviour
    {
        /// <summary>
        /// Renders nothing and always returns 0 in this stub. Unity starts a render of the probe
        /// and returns its render ID.
        /// </summary>
        public int RenderProbe() => 0;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (go.GetComponent<Camera>() is Camera camera && camera.enabled) return camera;
                return null;
            }
        }
    }

    public class SpriteRenderer : Behaviour
    {
        /// <summary>Set by the host, as the sprite's size in the scene would give it.</summary>
        public Bounds bounds { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets the flag in this stub, so isPlaying stays true until Stop, even with no clip.
        /// In Unity it turns false once a non-looping clip finishes.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Engine.guiDrawn.Add(text);
            func(id);
            return clientRect;
        }

        public static void Label(Rect position, string text) => Engine.guiDrawn.Add(text);

        public static bool Button(Rect position, string text)
        {
            Engine.guiDrawn.Add(text);
            return Engine.guiPressed.Remove(text);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
    }

    public static class SceneManager
    {
        /// <summary>Raised after a scene becomes active, so the host can build its objects.</summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(Engine.activeScene);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        /// <summary>Progress climbs to 0.9 over a few frames; the scene then activates once allowed.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var load = new AsyncOperation { sceneName = sceneName };
            Engine.loads.Add(load);
            return load;
        }

        internal static void RaiseLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        internal static void ClearHandlers() => sceneLoaded = null;
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        double played;

        /// <summary>The clip's length in seconds, set by the host.</summary>
        public double length { get; set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play() { isPlaying = true; isPaused = false; }

        /// <summary>At the end of the clip it stops on its last frame, paused.</summary>
        internal override void EngineUpdate()
        {
            if (!isPlaying || !enabled) return;
            played += Time.deltaTime;
            if (played >= length) { isPlaying = false; isPaused = true; }
        }
    }
}

namespace UnityEngine.U2D
{
    /// <summary>Only so that the namespace exists; no script uses its members.</summary>
    public class SpriteAtlas : Object { }
}
