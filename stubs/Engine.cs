// Stand-in for the Unity player: the host's part that runs the scripts. It is not Unity's code:
// a frame loop (async scene loads, Start, Update, coroutines, tweens, LateUpdate, OnGUI, then end-of-frame destroys
// and scene loads), mouse, hover, axes and touches given by the host, and scripts' messages called
// by name as the player calls them. Reset() gives a fresh world; PlayerPrefs are left alone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly HashSet<string> guiPressed = new HashSet<string>();
        /// <summary>What GUI.Window, Label and Button drew in the last frame.</summary>
        public static readonly List<string> guiDrawn = new List<string>();
        internal static string pendingScene;
        internal static string activeScene = "";
        internal static int frameCount;
        internal static double time;
        internal static bool mouseDown, mouseHeld, mouseUp;
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Touch[] touches = new Touch[0];

        static Dictionary<string, float> nextAxes = new Dictionary<string, float>();
        static Touch[] nextTouches = new Touch[0];
        static bool pressQueued, releaseQueued;
        static GameObject pressTarget, pressed, hovered;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Reset()
        {
            objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); loads.Clear();
            guiPressed.Clear(); guiDrawn.Clear(); DG.Tweening.DOTween.tweens.Clear();
            pendingScene = null; activeScene = ""; frameCount = 0; time = 0;
            // Frame length is fixed at 1/60 s here, whereas Unity measures Time.deltaTime from
            // real frame times.
            Time.deltaTime = 1f / 60f;
            mouseDown = mouseHeld = mouseUp = pressQueued = releaseQueued = false;
            pressTarget = pressed = hovered = null;
            axes.Clear(); nextAxes.Clear(); touches = nextTouches = new Touch[0];
            SceneManager.ClearHandlers(); Application.ClearHandlers();
            Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
            SystemInfo.deviceType = DeviceType.Desktop;
            RenderSettings.skybox = null;
        }

        /// <summary>Runs frames for this many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Ceiling(seconds / Time.deltaTime - 1e-4); i < n; i++) Frame();
        }

        /// <summary>Runs one frame of Time.deltaTime.</summary>
        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            axes = nextAxes; nextAxes = new Dictionary<string, float>();
            touches = nextTouches; nextTouches = new Touch[0];
            foreach (var load in loads.ToArray())
            {
                // Progress here rises by 0.3 a frame up to 0.9 for every scene, and the scene
                // loads on the first frame after that in which allowSceneActivation is true: from
                // 0 it goes 0.3, 0.6, 0.9, then the load. Unity's progress follows the real
                // loading.
                if (load.progress < 0.9f) load.progress = Math.Min(0.9f, load.progress + 0.3f);
                else if (load.allowSceneActivation) { loads.Remove(load); LoadNow(load.sceneName); load.progress = 1; load.isDone = true; }
            }
            DispatchMouse();

            foreach (var b in Behaviours())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
            SendToStarted("Update");
            foreach (var go in objects.ToArray())
                if (go.activeSelf && !go.destroyed)
                    foreach (var c in go.components.ToArray()) c.EngineUpdate();
            DG.Tweening.DOTween.Step(Time.deltaTime);
            foreach (var routine in coroutines.ToArray())
                if (!routine.done && frameCount >= routine.resumeFrame && time + 1e-6 >= routine.resumeTime) Step(routine);
            coroutines.RemoveAll(r => r.done);
            SendToStarted("LateUpdate");
            guiDrawn.Clear();
            SendToStarted("OnGUI");

            foreach (var go in pendingDestroy.ToArray()) DestroyNow(go);
            pendingDestroy.Clear();
            if (pendingScene != null) { var name = pendingScene; pendingScene = null; LoadNow(name); }
            mouseDown = mouseUp = false;
        }

        /// <summary>A mouse press over obj (or over nothing) in the next frame.</summary>
        public static void Press(GameObject obj) { pressQueued = true; pressTarget = obj; }

        /// <summary>Releases the mouse in the next frame.</summary>
        public static void Release() { releaseQueued = true; }

        /// <summary>Press, one frame, release, one frame.</summary>
        public static void Click(GameObject obj) { Press(obj); Frame(); Release(); Frame(); }

        public static void Hover(GameObject obj)
        {
            if (hovered) Deliver<IPointerExitHandler>(hovered, h => h.OnPointerExit(new PointerEventData()));
            hovered = obj;
            if (obj) Deliver<IPointerEnterHandler>(obj, h => h.OnPointerEnter(new PointerEventData()));
        }

        /// <summary>Sets an input axis ("Mouse X", "Mouse Y", "Mouse ScrollWheel") for the next frame.</summary>
        public static void SetAxis(string axis, float value) { nextAxes[axis] = value; }

        /// <summary>Sets the touches of the next frame.</summary>
        public static void SetTouches(params Touch[] next) { nextTouches = next; }

        /// <summary>The next GUI.Button drawn with this text returns true once.</summary>
        public static void PressGuiButton(string text) { guiPressed.Add(text); }

        static void DispatchMouse()
        {
            if (pressQueued)
            {
                pressQueued = false; mouseDown = mouseHeld = true; pressed = pressTarget;
                // OnMouseDown and the pointer handlers reach the pressed object directly, with no
                // collider, raycast or EventSystem as Unity needs; on release no OnMouseUp or
                // OnMouseUpAsButton is sent, unlike Unity.
                if (pressed && pressed.activeSelf)
                {
                    foreach (var c in pressed.components.ToArray())
                        if (c is MonoBehaviour b) Send(b, "OnMouseDown");
                    Deliver<IPointerDownHandler>(pressed, h => h.OnPointerDown(new PointerEventData()));
                }
            }
            else if (releaseQueued)
            {
                releaseQueued = false; mouseUp = true; mouseHeld = false;
                if (pressed && pressed.activeSelf)
                {
                    Deliver<IPointerUpHandler>(pressed, h => h.OnPointerUp(new PointerEventData()));
                    Deliver<IPointerClickHandler>(pressed, h => h.OnPointerClick(new PointerEventData()));
                }
                pressed = null;
            }
        }

        static void Deliver<T>(GameObject obj, Action<T> call)
        {
            foreach (var c in obj.components.ToArray())
                if (c is T handler && (!(c is Behaviour b) || b.isActiveAndEnabled)) Guard(() => call(handler));
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var go in objects.ToArray())
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour b && b.awoken && !go.destroyed) yield return b;
        }

        /// <summary>Sends a per-frame message to every started, active and enabled behaviour.</summary>
        static void SendToStarted(string message)
        {
            foreach (var b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Send(b, message);
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Calls a script's message (public or private, no parameters) if it has one.</summary>
        internal static void Send(MonoBehaviour target, string message)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = target.GetType().GetMethod(message,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            // A Start written as an IEnumerator is only called here, so its body never runs; Unity
            // runs such a Start as a coroutine.
            if (method != null) Guard(() => method.Invoke(target, null));
        }

        internal static void Awaken(MonoBehaviour behaviour)
        {
            behaviour.awoken = true;
            Send(behaviour, "Awake");
            if (behaviour.enabled && behaviour.gameObject.activeSelf) Send(behaviour, "OnEnable");
        }

        /// <summary>As for a component placed in a scene: null strings become "", null arrays empty.</summary>
        internal static void ApplySerializerDefaults(MonoBehaviour behaviour)
        {
            foreach (var field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
                if (field.FieldType == typeof(string) && field.GetValue(behaviour) == null) field.SetValue(behaviour, "");
                else if (field.FieldType.IsArray && field.GetValue(behaviour) == null)
                    field.SetValue(behaviour, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true;
        }

        static void Step(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) { c.done = true; return; }
            c.resumeFrame = frameCount + 1;
            // Only WaitForSeconds delays a routine past the next frame; a yielded Coroutine lets
            // the caller resume on the next frame, whereas Unity resumes it when that coroutine
            // ends.
            c.resumeTime = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && b.awoken) { StopCoroutines(b); Send(b, "OnDestroy"); }
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        static void LoadNow(string name)
        {
            foreach (var go in objects.ToArray()) if (!go.keepOnLoad) DestroyNow(go);
            activeScene = name;
            SceneManager.RaiseLoaded(new Scene(name));
        }
    }
}
