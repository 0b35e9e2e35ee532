// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts call, and Engine.Frame, which plays the engine's part for one frame. Nothing is drawn,
// played or downloaded; where a test must see what a call did, a plain public field keeps it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine {

	public static class Engine {

		public static List<GameObject> objects = new List<GameObject> ();

		// One frame: time advances; each new component of an active object gets Awake, then Start,
		// before every component's Update; then the InvokeRepeating calls that fall due run.
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour c in live.Where (c => !c.awoken)) {
				c.awoken = true;
				Call (c, "Awake", null);
			}
			foreach (MonoBehaviour c in live.Where (c => !c.started)) {
				c.started = true;
				Call (c, "Start", null);
			}
			foreach (MonoBehaviour c in live)
				Call (c, "Update", null);
			foreach (MonoBehaviour c in live)
				foreach (KeyValuePair<string, float[]> repeat in c.repeats.ToList ())
					if (Time.time >= repeat.Value [0]) {
						repeat.Value [0] += repeat.Value [1];
						Call (c, repeat.Key, null);
					}
		}

		// Calls the method, private too, on a live component.
		internal static void Call (Component c, string method, object value) {
			if (c == null || !c.gameObject.activeInHierarchy)
				return;
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { value }, null);
		}
	}

	public class Object {

		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == b;
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame, this marks the object destroyed
		/// and unlinks it at once. A destroyed GameObject's children stay in Engine.objects,
		/// inactive through their parent.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			if (obj is Component c)
				c.gameObject.components.Remove (c);
			if (obj is GameObject o) {
				Engine.objects.Remove (o);
				o.components.ForEach (part => part.destroyed = true);
			}
		}

		/// <summary>
		/// Unlike Unity, the clone is an empty object named after the original plus "(Clone)"; no
		/// component or child is copied.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { activeSelf = value; }

		/// <summary>
		/// Unlike Unity, which calls Awake here on an active object, the new component's Awake
		/// waits for the next Engine.Frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ())
				Engine.Call (c, methodName, value);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {

		internal bool awoken, started;
		internal Dictionary<string, float[]> repeats = new Dictionary<string, float[]> ();

		public static void print (object message) { Debug.Log (message); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			repeats [methodName] = new [] { Time.time + time, repeatRate };
		}
	}

	public class Transform : Component {

		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		/// <summary>
		/// Setting parent keeps localPosition, so the world position moves; Unity's parent setter
		/// keeps the world position instead. position also ignores the parent's rotation and scale,
		/// unlike Unity.
		/// </summary>
		public Transform parent;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward {
			get {
				Quaternion q = rotation;
				return new Vector3 (2 * (q.x * q.z + q.w * q.y), 2 * (q.y * q.z - q.w * q.x), 1 - 2 * (q.x * q.x + q.y * q.y));
			}
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * Mathf.Deg2Rad / 2, s = Mathf.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, Mathf.Cos (half));
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp (t, 0, 1);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf {

		public const float Deg2Rad = MathF.PI / 180;

		public static float Sin (float f) { return MathF.Sin (f); }

		public static float Cos (float f) { return MathF.Cos (f); }

		public static int RoundToInt (float f) { return (int)MathF.Round (f); }
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	// An in-memory store with Unity's defaults: 0 and "".
	public static class PlayerPrefs {

		static Dictionary<string, object> store = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return store.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt (string key, int value) { store [key] = value; }

		public static string GetString (string key) {
			return store.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetString (string key, string value) { store [key] = value; }

		/// <summary>
		/// Does nothing: values live in memory only, unlike Unity, which stores them persistently.
		/// </summary>
		public static void Save () { }

		public static void DeleteAll () { store.Clear (); }
	}

	public enum KeyCode { Escape }

	public static class Input {

		// The keys held down, filled by the host.
		public static HashSet<KeyCode> heldKeys = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) { return heldKeys.Contains (key); }
	}

	public enum NetworkReachability { NotReachable }

	public static class Application {

		public static int loadedLevel;
		public static string openedURL;

		/// <summary>
		/// Always NotReachable, unlike Unity, which reports the device's network state.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }

		public static void OpenURL (string url) { openedURL = url; }
	}

	public static class RenderSettings {
		public static Color fogColor;
		public static bool fog;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class AudioSource : Component {
		public AudioClip playedClip;
		public void PlayOneShot (AudioClip clip) { playedClip = clip; }
	}

	public class Animator : Component {
		public string trigger;
		public void SetTrigger (string name) { trigger = name; }
	}

	public class Collider : Component { }

	public class AudioClip { }

	public class Texture { }

	public class Material {
		public Color color;
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) { }
	}

	// Nothing is downloaded here.
	public class WWW : IDisposable {
		public Texture texture;
		public WWW (string url) { }
		public void Dispose () { }
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		// Destroys every object of the current scene; what a scene holds is engine data.
		public static void LoadScene (int sceneBuildIndex) {
			// Unlike Unity, which completes a load in the next frame and creates the scene's
			// objects, this destroys at once and creates nothing; the caller builds the new scene.
			foreach (GameObject o in Engine.objects.ToArray ())
				Object.Destroy (o);
			Application.loadedLevel = sceneBuildIndex;
			Debug.Log ("Loaded scene " + sceneBuildIndex);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class RawImage : Component {
		public Texture texture;
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser { }
}
