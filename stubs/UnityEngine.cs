// Stand-in for the Unity engine's 4.x API, not the engine: only the members that the scripts call.
// Nothing is drawn or heard: what would be seen or heard goes to Host.log.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public float magnitude { get { return (float)System.Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3 (v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion { }

	public struct Color { public float a; }

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public enum ForceMode { Force }

	public enum TouchPhase { Moved, Ended }

	public enum KeyCode { Escape }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Removes the object at once, sends only OnDisable, and accepts only a GameObject; Unity
		/// waits for the end of the frame, also sends OnDestroy and can destroy a single component.
		/// </summary>
		public static void Destroy (Object obj) {
			var g = (GameObject)obj;
			if (Host.scene.Remove (g)) {
				foreach (var b in g.components.OfType<MonoBehaviour> ()) if (b.enabled) Host.Send (b, "OnDisable");
			}
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var g = new GameObject (o.name + "(Clone)") { tag = o.tag };
			// Child objects are not copied, unlike Unity's Instantiate, which clones them too.
			foreach (var c in o.components.Skip (1)) g.Add ((Component)c.MemberwiseClone ());
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T AddComponent<T> () where T : Component, new () { return (T)Add (new T ()); }

		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public static GameObject Find (string name) { return Host.scene.Find (g => g.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			// Sends OnDisable when turned off; Unity also sends OnEnable when turned on, which
			// this does not.
			set { if (on && !value) Host.Send (this, "OnDisable"); on = value; }
		}
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		/// <summary>
		/// A field here, so position.z can be set in place; Unity's is a property, where that does
		/// not compile.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		Transform up;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return up; }
			set {
				// The old parent keeps this in its children, unlike Unity, which moves it.
				up = value;
				if (up != null) up.children.Add (this);
			}
		}

		public Transform FindChild (string name) { return children.Find (t => t.name == name); }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		internal Vector3 force;
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) { this.force += force; }
	}

	public class Collider : Component { }

	public class Collision {
		public Collider collider;
		public Vector3 relativeVelocity;
	}

	public class ConstantForce : Behaviour { public Vector3 torque; }

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool value; return bools.TryGetValue (name, out value) && value; }
	}

	public class ParticleSystem : Component {
		public void Play () { Host.log.Add ("particles " + name + " play"); }
	}

	public class Material { public Color color; }

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material () };
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
	}

	public class TextMesh : Component { public string text; }

	public class GUITexture : Behaviour { public Texture texture; }

	public class Sprite : Object { }

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Host.log.Add ("clip " + clip.name + " at " + position); }
	}

	public class GUI {
		public static bool Button (Rect position, string text) { return Host.click.HasValue && position.Contains (Host.click.Value); }
		public static bool Button (Rect position, Texture image) { return Button (position, ""); }
	}

	public static class Screen {
		public const int width = 800, height = 480;
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 s, unlike Unity, where it is the measured length of the last frame.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Input {
		public static int touchCount { get { return Host.touches.Length; } }
		public static Touch GetTouch (int index) { return Host.touches[index]; }
		public static bool GetKeyDown (KeyCode key) { return Host.key == key; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory for the process only; Unity writes PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static bool HasKey (string key) { return ints.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { int value; return ints.TryGetValue (key, out value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel (int index) { LoadLevel (index.ToString ()); }

		public static void LoadLevel (string name) {
			// Only records the request, and the caller of Host.Frame loads it; Unity loads the
			// level itself.
			Host.levelAsked = name;
			Host.log.Add ("level " + name + " asked");
		}
	}
}
