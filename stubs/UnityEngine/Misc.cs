// Stand-in for the rest of the Unity API that src/ calls: Time, Debug, Application, PlayerPrefs (in
// memory), Resources (blank placeholder assets), audio (played clips are printed), Input, Random,
// Camera, LayerMask, QualitySettings, Handheld, renderers, colliders and assets.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.LogError(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Engine.Print("[open url] " + url); }
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Engine.Print("[vibrate]"); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary while the process runs, unlike Unity, which saves
        /// them to disk between runs.
        /// </summary>
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();
        /// <summary>A blank placeholder asset of that name (the same one on every call).</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // A path with no asset still gives a new named object here, unlike Unity, where
            // Resources.Load returns null.
            if (!loaded.TryGetValue((typeof(T), path), out Object asset)) loaded[(typeof(T), path)] = asset = new T { name = path };
            return (T)asset;
        }
    }

    public class Sprite : Object { public Rect rect = new Rect(0, 0, 100, 100); }
    public class Texture : Object { }
    public class Material : Object { public Texture mainTexture; }
    public class AudioClip : Object { }

    public class MeshRenderer : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        [NonSerialized] bool playing;
        /// <summary>
        /// isPlaying stays true until Stop or Pause, unlike Unity, where it turns false once a
        /// non-looping clip ends.
        /// </summary>
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; Engine.Print("[audio] " + (clip ? clip.name : "no clip") + (loop ? " (loop)" : "")); }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        public void UnPause() { if (clip) Play(); }
        public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }
        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (oneShot) Engine.Print("[audio] " + oneShot.name);
            else Debug.LogError("PlayOneShot was called with a null AudioClip.");
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        /// <summary>
        /// Returns the screen point unchanged, unlike Unity, which projects it through the camera
        /// into world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Only these two names resolve here; Unity also knows its other built-in layers and
        /// project-defined ones, which give -1 here.
        /// </summary>
        public static int NameToLayer(string layerName) { return layerName == "UI" ? 5 : layerName == "Default" ? 0 : -1; }
    }

    public static class QualitySettings
    {
        static int level;
        public static int vSyncCount;
        public static int antiAliasing;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public enum KeyCode { Escape, R }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>Stand-in only: the key goes down in the next frame and up in the one after.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }
        internal static void NextFrame()
        {
            up.Clear(); up.UnionWith(down);
            down.Clear(); down.UnionWith(pressed);
            pressed.Clear();
        }
        internal static void Clear() { pressed.Clear(); down.Clear(); up.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int minInclusive, int maxExclusive) { return maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive); }
    }

    public class Collider : Behaviour { public bool isTrigger; }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; }
    public class Collider2D : Behaviour { public bool isTrigger; }
    public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }
}
