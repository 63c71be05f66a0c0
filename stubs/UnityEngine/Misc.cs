// Stand-in for the rest of the engine that src/ calls (plain): camera and screen, renderer and
// material, sound, animation, gizmos, logging, PlayerPrefs, Application, Social and the attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float orthographicSize = 5;

        public static Camera main => Host.Live().OfType<Camera>().FirstOrDefault(c => c.isEnabled && c.CompareTag("MainCamera"));

        static float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation *
            new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel, position.z);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(v.x / UnitsPerPixel + Screen.width / 2f, v.y / UnitsPerPixel + Screen.height / 2f, v.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is always 1280 by 720 in this stub, unlike Unity, which reports the real window
        /// or display size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out var v) ? v : default;
        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var f) ? f : 0;
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    /// <summary>Blank placeholder art.</summary>
    public class Texture : Object { }

    /// <summary>Blank placeholder art.</summary>
    public class Sprite : Object { }

    /// <summary>Blank placeholder sound.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        /// <summary>
        /// Setting clip here differs from Unity, where PlayOneShot leaves the source's clip as it
        /// was.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => this.clip = clip;
        public void PlayOneShot(AudioClip clip, float volumeScale) => this.clip = clip;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var b) && b;
    }

    public class Animation : Behaviour
    {
        string playing;

        public void CrossFade(string animation) => playing = animation;
        public bool IsPlaying(string name) => playing == name;
    }

    public static class Gizmos
    {
        /// <summary>The lines asked for, kept for whoever shows them.</summary>
        public static readonly List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3, Vector3, Color)>();

        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((from, to, color));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process and are gone on the next run, unlike Unity,
        /// which keeps them on disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    /// <summary>A sign-in stand-in: no player is ever signed in here.</summary>
    public static class Social
    {
        public static void ShowLeaderboardUI() => Console.WriteLine("Social: no player is signed in, no leaderboard to show");
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class ExecuteInEditMode : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}
