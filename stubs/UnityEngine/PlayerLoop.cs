// A plain stand-in for the Unity engine, which can't be had here: time, input, screenshots and the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode
    {
        C,
        E,
        T,
        V,
        X,
        Z,
        F11,
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => 1f / 60f;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class ScreenCapture
    {
        // No renderer here: the screenshot is an empty placeholder file.
        public static void CaptureScreenshot(string filename) => File.WriteAllBytes(filename, Array.Empty<byte>());
    }

    /// <summary>
    /// The engine's own part: starts the behaviours, calls their Update each frame, and runs the
    /// Invokes that fall due. Its state is static, as the engine's is.
    /// </summary>
    public static class PlayerLoop
    {
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> notStarted = new List<MonoBehaviour>();
        private static readonly List<(Action call, float due)> invokes = new List<(Action, float)>();

        /// <summary>Starts a fresh scene: no objects, time at zero.</summary>
        public static void NewScene()
        {
            behaviours.Clear();
            notStarted.Clear();
            invokes.Clear();
            Input.keysDown.Clear();
            Time.time = 0f;
        }

        /// <summary>Runs one frame in which the given keys go down.</summary>
        public static void RunFrame(params KeyCode[] keys)
        {
            Time.time += Time.deltaTime;
            Input.keysDown = new HashSet<KeyCode>(keys);

            var starting = notStarted.ToList();
            notStarted.Clear();
            starting.ForEach(b => Call(b, "Awake"));
            starting.ForEach(b => Call(b, "Start"));
            behaviours.ToList().ForEach(b => Call(b, "Update"));

            var due = invokes.Where(i => i.due <= Time.time).ToList();
            invokes.RemoveAll(i => i.due <= Time.time);
            due.ForEach(i => i.call());
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            notStarted.Add(behaviour);
        }

        internal static void Schedule(Action call, float due) => invokes.Add((call, due));

        private static void Call(MonoBehaviour behaviour, string message) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(behaviour, null);
    }
}
