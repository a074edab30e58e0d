// A plain stand-in for the Unity engine: the player loop (Start, Update, coroutines, UI fades,
// scene loads), time, input, screen, application and log. No renderer, no physics, no audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    // Runs frames the way Unity's player loop does; the host calls RunFrame.
    public static class PlayerLoop
    {
        public static int frame { get; private set; }

        class Waiting
        {
            public Coroutine coroutine;
            public int frame;
            public float until;
            public bool endOfFrame;
        }

        class Fade
        {
            public CanvasRenderer target;
            public float from, to, duration, elapsed;
        }

        static readonly List<Waiting> waiting = new List<Waiting>();
        static readonly List<Fade> fades = new List<Fade>();

        public static void RunFrame()
        {
            frame++;
            Time.time += Time.deltaTime;
            var behaviours = GameObject.all.ToList().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started && Running(b)))
            {
                b.started = true;
                Messages.Send(b, "Start");
            }
            foreach (var b in behaviours.Where(Running)) Messages.Send(b, "Update");
            Resume(w => !w.endOfFrame && w.frame < frame && Time.time >= w.until);
            foreach (var fade in fades.ToList())
            {
                fade.elapsed += Time.deltaTime;
                float t = fade.duration <= 0 ? 1 : Mathf.Clamp01(fade.elapsed / fade.duration);
                fade.target.SetAlpha(fade.from + (fade.to - fade.from) * t);
                if (t >= 1) fades.Remove(fade);
            }
            Resume(w => w.endOfFrame);
            SceneManager.LoadPending();
        }

        static bool Running(Behaviour b) => b != null && b.enabled && b.gameObject.activeInHierarchy;

        static void Resume(Func<Waiting, bool> ready)
        {
            foreach (var w in waiting.Where(ready).ToList())
            {
                waiting.Remove(w);
                if (w.coroutine.owner != null && w.coroutine.owner.gameObject.activeInHierarchy) Step(w.coroutine);
            }
        }

        // Runs a coroutine to its next yield and records what it waits for.
        internal static void Step(Coroutine coroutine)
        {
            bool more;
            try { more = coroutine.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); return; }
            if (!more) return;
            var current = coroutine.routine.Current;
            waiting.Add(new Waiting
            {
                coroutine = coroutine,
                frame = frame,
                until = current is WaitForSeconds w ? Time.time + w.seconds : 0,
                endOfFrame = current is WaitForEndOfFrame,
            });
        }

        internal static void StartFade(CanvasRenderer target, float alpha, float duration)
        {
            fades.RemoveAll(f => f.target == target);
            fades.Add(new Fade { target = target, from = target.GetAlpha(), to = alpha, duration = duration });
        }

        // Destroys every object, kept ones too, and starts the clock again: a fresh start.
        public static void Reset()
        {
            foreach (var go in GameObject.all.ToList()) go.DestroyAll();
            waiting.Clear();
            fades.Clear();
            Time.time = 0;
        }

        // Ends the scene's coroutines and fades; kept objects' coroutines go on, as in Unity.
        internal static void Unload()
        {
            waiting.RemoveAll(w => w.coroutine.owner == null);
            fades.RemoveAll(f => f.target == null);
        }
    }

    // Unity calls its messages (Awake, Start, Update, OnCollisionEnter2D, ...) by name.
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        public static void Send(Component target, string name, params object[] args)
        {
            var key = (target.GetType(), name);
            if (!cache.TryGetValue(key, out var method))
                cache[key] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    public static class Time
    {
        // A fixed step: 60 frames a second.
        public static float deltaTime => 1 / 60f;
        public static float time { get; internal set; }
    }

    public static class Input
    {
        static int downFrame = -1;
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && downFrame == PlayerLoop.frame;

        // Presses the mouse at a screen point during the next frame.
        public static void PressMouse(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            downFrame = PlayerLoop.frame + 1;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RotateHex")).FullName;

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string pending;
        static Scene active;

        // Set by the host: builds the named scene's objects.
        public static Action<string> build;

        public static Scene GetActiveScene() => active;

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => pending = sceneName;

        // Destroys every object that DontDestroyOnLoad does not keep, then builds the scene.
        public static void LoadNow(string sceneName)
        {
            pending = null;
            foreach (var go in GameObject.all.Where(g => !g.keptOnLoad && g.transform.parent == null).ToList()) go.DestroyAll();
            PlayerLoop.Unload();
            active = new Scene { name = sceneName };
            build?.Invoke(sceneName);
        }

        internal static void LoadPending()
        {
            if (pending != null) LoadNow(pending);
        }
    }
}
