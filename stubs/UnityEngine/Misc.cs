// Stand-in for the Unity engine: time, input, the log, scene loads, preferences, cameras, animators,
// audio and the UI elements the scripts use. What leaves the program goes to Engine.Log.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { B, J, P, S, W }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void PressKey(KeyCode key) { pressed.Add("key " + key); }
        public static void PressButton(string buttonName) { pressed.Add("down " + buttonName); }
        public static void ReleaseButton(string buttonName) { pressed.Add("up " + buttonName); }

        /// <summary>
        /// An axis that was never set reads 0 here. Unity throws ArgumentException for an axis that
        /// is not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains("key " + key); }
        public static bool GetButtonDown(string buttonName) { return down.Contains("down " + buttonName); }
        public static bool GetButtonUp(string buttonName) { return down.Contains("up " + buttonName); }

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<string>();
        }

        internal static void Reset()
        {
            axes.Clear();
            pressed.Clear();
            down.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class AsyncOperation
    {
        readonly string sceneName;
        public float progress { get; private set; }
        public bool isDone { get; private set; }

        internal AsyncOperation(string sceneName)
        {
            this.sceneName = sceneName;
            Engine.loads.Add(this);
        }

        /// <summary>
        /// No scene is loaded or unloaded, unlike Unity. After four frames of 0.25 progress,
        /// finishing only writes a line to Engine.Log.
        /// </summary>
        internal void Advance()
        {
            progress += 0.25f;
            if (progress < 1f) return;
            isDone = true;
            Engine.loads.Remove(this);
            Engine.Write("Loaded scene " + sceneName);
        }
    }

    public static class Application
    {
        public static bool isLoadingLevel { get { return Engine.loads.Count > 0; } }

        public static AsyncOperation LoadLevelAsync(string levelName) { return new AsyncOperation(levelName); }
        public static void LoadLevelAdditive(string levelName) { Engine.Write("Loaded scene " + levelName + " additively"); }
        public static void OpenURL(string url) { Engine.Write("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        /// <summary>
        /// Values live only in memory and are cleared by Engine.Reset, whereas Unity keeps them on
        /// disk between runs.
        /// </summary>
        public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class SpaceAttribute : System.Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int readyFrame;
        internal double readyTime;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Components<Camera>().Find(c => c.enabled && c.CompareTag("MainCamera")); }
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        HashSet<string> triggers = new HashSet<string>();

        internal override void Copied()
        {
            floats = new Dictionary<string, float>(floats);
            triggers = new HashSet<string>(triggers);
        }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0f; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public bool GetBool(string name) { return triggers.Contains(name); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// No sound plays, and isPlaying is set but never cleared. In Unity it turns false when the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Engine.Write("PlayClipAtPoint " + (clip == null ? "null" : clip.name) + " at " + position);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        public AudioMixerSnapshot(string name) { this.name = name; }

        /// <summary>
        /// The fade time is ignored and the snapshot is recorded at once, whereas Unity blends to
        /// it over timeToReach.
        /// </summary>
        public void TransitionTo(float timeToReach) { Engine.Snapshot = this; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return new AsyncOperation(sceneName); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>The Image on the button's own object.</summary>
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
    }
}
