// Stands in for the game engine's global services: time and frames, scene loading, sound, sky,
// saved settings, the application, logging and random numbers, all in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>Game time in seconds: real time scaled by timeScale.</summary>
        internal static double time;

        /// <summary>Moves the game on by that many real seconds, a frame per tenth of a second, at least one frame.</summary>
        public static void Advance(float seconds)
        {
            do
            {
                float step = Math.Min(seconds, 0.1f);
                SceneManagement.SceneManager.LoadPending();
                time += step * timeScale;
                MonoBehaviour.RunDue();
                seconds -= step;
            } while (seconds > 1e-4f);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);

        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);

        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();

        public static void OpenURL(string url) => Debug.Log("Opening " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static int Range(int min, int max) => source.Next(min, max);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Builds each scene's objects by name; the host fills it in.</summary>
        public static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
        static string active, pending;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string sceneName) => pending = sceneName;

        /// <summary>At the start of a frame: replaces the scene's objects, then runs Awake and Start on its scripts.</summary>
        internal static void LoadPending()
        {
            if (pending == null)
                return;
            active = pending;
            pending = null;
            RenderSettings.skybox = null;
            foreach (var g in GameObject.all.Where(g => !g.kept).ToList())
                Object.Destroy(g);
            layouts[active]();
            var loaded = GameObject.all.Where(g => !g.kept && g.activeInHierarchy).ToList();
            foreach (var method in new[] { "Awake", "Start" })
                foreach (var g in loaded.Where(g => !g.destroyed))
                    g.Receive(method, null);
        }
    }
}
