// Stand-in for the Unity engine (not rebuilt): the components, assets and services that src/ calls.
// Nothing is simulated or drawn: velocities, widths, colours and fields of view are only stored.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component { public Vector3 velocity; }
    public class TrailRenderer : Component { public float startWidth, endWidth; }
    public class Renderer : Component { public Material material = new Material(); }
    public class Material : Object { public Color color = new Color(1, 1, 1); }
    public class Camera : Behaviour { public float fieldOfView = 60f; }
    public class Animator : Behaviour { }
    public class ParticleSystem : Component { public Color startColor = new Color(1, 1, 1); }
    public class Collider : Component { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake;

        /// <summary>
        /// In this stub, Play prints the clip's name and plays nothing, whereas Unity plays the
        /// sound.
        /// </summary>
        public void Play() => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip sound, float volumeScale) =>
            Engine.Print("sound: " + (sound ? sound.name : "(none)") + (volume * volumeScale == 0 ? " (silent)" : ""));
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public Collision(Collider collider, ContactPoint contact)
        {
            this.collider = collider;
            contacts = new[] { contact };
        }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public ContactPoint[] contacts { get; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 in this stub, whereas Unity reports the real screen size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        /// <summary>
        /// Prints the URL in this stub, whereas Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("url: " + url);
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    // Saved ints and strings; a missing key reads 0 or "" unless a default is given.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => store.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => store[key] = value;
        public static void SetString(string key, string value) => store[key] = value;
        public static bool HasKey(string key) => store.ContainsKey(key);
        public static void DeleteAll() => store.Clear();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<System.Action> listeners = new List<System.Action>();
            public void AddListener(System.Action call) => listeners.Add(call);
            public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
