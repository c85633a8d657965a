// Stand-in for the Unity player's loop over a scene's behaviours, with a plain physics step (mass 1,
// no gravity, no collision detection). The host builds the scene, sets the input, reports contacts
// and loads the levels asked for.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static readonly List<string> log = new List<string> ();
		public static Touch[] touches = new Touch[0];
		public static KeyCode? key;
		public static Vector2? click;
		public static string levelAsked;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		public static void Load (string level) {
			foreach (var g in scene.ToArray ()) Object.Destroy (g);
			started.Clear ();
			Application.loadedLevelName = level;
			levelAsked = null;
		}

		public static void Frame (int count = 1) {
			for (int i = 0; i < count; i++) {
				var behaviours = scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ();
				foreach (var b in behaviours) if (Live (b) && started.Add (b)) Send (b, "Start");
				Each (behaviours, "Update");
				// FixedUpdate runs once a frame, after Update, unlike Unity, which runs it before
				// Update on its own fixed step.
				Each (behaviours, "FixedUpdate");
				foreach (var r in scene.Select (g => g.rigidbody).Where (r => r != null)) {
					if (!r.isKinematic) {
						r.velocity += r.force * Time.deltaTime;
						r.transform.position += r.velocity * Time.deltaTime;
					}
					r.force = new Vector3 ();
				}
				Each (behaviours, "OnGUI");
				touches = new Touch[0];
				key = null;
				click = null;
			}
		}

		public static void Contact (GameObject a, GameObject b, Vector3 relativeVelocity) {
			SendAll (a, "OnCollisionEnter", new Collision { collider = b.GetComponent<Collider> (), relativeVelocity = relativeVelocity });
			SendAll (b, "OnCollisionEnter", new Collision { collider = a.GetComponent<Collider> (), relativeVelocity = relativeVelocity * -1 });
		}

		public static void Trigger (GameObject trigger, GameObject other, bool stay = false) {
			SendAll (trigger, stay ? "OnTriggerStay" : "OnTriggerEnter", other.GetComponent<Collider> ());
		}

		public static void Pause (bool paused) {
			foreach (var g in scene.ToArray ()) SendAll (g, "OnApplicationPause", paused);
		}

		static bool Live (MonoBehaviour b) { return b.enabled && scene.Contains (b.gameObject); }

		static void Each (MonoBehaviour[] behaviours, string message) {
			foreach (var b in behaviours) if (Live (b)) Send (b, message);
		}

		static void SendAll (GameObject g, string message, object arg) {
			foreach (var b in g.components.OfType<MonoBehaviour> ().ToArray ()) Send (b, message, arg);
		}

		internal static void Send (Component c, string message, params object[] args) {
			var method = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
