// The start: does Unity's part and no more. It plays each scene frame by frame with scripted input,
// loads the levels asked for, and prints the stand-in's log (behind "|") and what each job did.
using System;
using System.Linq;
using UnityEngine;
using static Scenes;

class Program {
	/// <summary>
	/// Runs the whole session in this order, each step on the scene the step before left: the
	/// achievements screen, ten throws, the runner, then the achievements screen again. PlayerPrefs
	/// is never cleared here, so the second Goals call sees whatever the throws and the runner
	/// stored.
	/// </summary>
	static void Main () {
		Console.WriteLine ("== Achievements screen, first launch");
		Goals ();
		// Sends OnApplicationPause true and then false to every behaviour in the scene, with no
		// frame between them.
		Host.Pause (true);
		Host.Pause (false);
		Tap ();
		// Play returns the frame on which a level was asked, or 300 if none was, so this prints
		// how long after the tap the screen moved on.
		Say ("level asked {0} frames after the tap", Play (300));

		Console.WriteLine ("== Throw 1");
		Play (1);
		Say ("ragdoll held at {0}, rope1 at the seat's {1}", Find ("metarig").transform.position, Find ("rope1").GetComponent<LineRenderer> ().positions[0]);
		Throw ("Full", "3");
		Say ("velocities: metarig {0}, arm1 {1}, catapult {2}", Velocity ("metarig"), Velocity ("arm1"), Velocity ("catapult"));
		Enter ("balloon0", "arm1");
		Enter ("balloon1", "airplane");
		Play (10);
		// Kept from before one more frame, so the line below can print it beside the camera and
		// the metarig's new velocity.
		var at = Find ("metarig").transform.position;
		Play (1);
		Say ("balloon0 {0}, balloon1 {1}, metarig {2}; camera {3}, metarig was at {4}", There ("balloon0"), There ("balloon1"), Velocity ("metarig"), Find ("Cam").transform.position, at);
		var plane = Find ("airplane").transform;
		while (plane.position.x >= 25) Play (1);
		Play (1);
		Say ("airplane back at {0}", plane.position);
		Hit ("airplane", "Spine", 10);
		Enter ("moon", "leg1", true);
		Enter ("devil", "arm2", true);
		// The same stay sent twice; JobTests.Devil expects two stays to give only one laugh and
		// one count.
		Enter ("devil", "arm2", true);
		Play (80);
		Say ("devil's Throw {0}, arm2 {1}", Find ("devil").GetComponent<Animator> ().GetBool ("Throw"), Velocity ("arm2"));
		Hit ("head", "ground", 30);
		Play (3);
		Enter ("balloon2", "blood(Clone)");
		Play (30);
		// _Blood is looked up again for each object counted; every object whose parent is its
		// transform counts.
		Say ("balloon2 {0}; drops under _Blood after 0.66 s: {1}, each removed 0.5 s after", There ("balloon2"), Host.scene.Count (g => g.transform.parent == Find ("_Blood").transform));
		Hit ("hellFan", "leg3");
		Hit ("fan", "rock");
		Hit ("fan", "leg2");
		Say ("fan torque {0}", Find ("fan").GetComponent<ConstantForce> ().torque);
		Hit ("rock", "lava");
		for (int i = 0; i < 2; i++) {
			// Plays 45 frames and then 10 more, so the two lines report 0.9 s and 1.1 s after the
			// lava contact: 45 and 55 frames of 0.02 s.
			Play (45 - 35 * i);
			Say ("rock {0:F1} s after lava: {1}", (45 + 10 * i) * Time.deltaTime, There ("rock"));
		}
		var seat = Find ("catapult").rigidbody;
		Say ("catapult at {0}, velocity {1}, kinematic {2}", seat.transform.position, seat.velocity, seat.isKinematic);
		var arm = Velocity ("arm1");
		// One Moved touch with delta (3, 2); JobTests expects it to add (60, 40) × 0.02 = (1.2,
		// 0.8) to arm1's velocity.
		Host.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (3, 2) } };
		Play (1);
		Say ("a drag (3, 2): arm1 {0} to {1}", arm, Velocity ("arm1"));
		Restart ();
		for (int p = 2; p <= 10; p++) {
			Console.WriteLine ("== Throw {0}", p);
			// Throw p uses up bar p and forward bar 16 − p: throw 2 is "2" and "14", throw 10 is
			// "10" and "6".
			Throw (p.ToString (), (16 - p).ToString ());
			Restart ();
		}
		Play (50);
		var blocker = Find ("Blocker").renderer;
		Say ("Blocker {0}, alpha {1:F2}; {2}", blocker.enabled, blocker.materials[0].color.a, Prefs ("Plays"));

		Console.WriteLine ("== Runner");
		Scenes.Load ("Runner");
		Play (1);
		var man = Find ("stickMan").transform;
		var anim = man.GetComponent<Animator> ();
		var counter = Find ("counter").GetComponent<GUITexture> ();
		// (400, 144) on the 800 × 480 screen; only the loop's first frame sees it, since each
		// frame clears the click.
		Host.click = new Vector2 (Screen.width / 2, Screen.height * .3f);
		for (int f = 1; f <= 195; f++) {
			// && binds tighter than ||: a tap every 25th frame from 25 to 175, then every 5th from
			// 180 to 195, eleven taps in all.
			bool tap = f % 25 == 0 || f > 175 && f % 5 == 0;
			if (tap) Tap ();
			Play (1);
			if (tap) Say ("{0:F1} s: counter {1} {2}, info {3}; tap: Flip {4}, at {5}", f * Time.deltaTime, counter.texture.name, There ("counter"), There ("info"), anim.GetBool ("Flip"), man.position);
		}
		Say ("Run {0}, Walk {1}", anim.GetBool ("Run"), anim.GetBool ("Walk"));
		// Escape counts as down for the next frame only.
		Host.key = KeyCode.Escape;
		Play (1);

		Console.WriteLine ("== Achievements screen, next launch");
		Goals ();
	}

	/// <summary>
	/// Find gives null for a name no longer in the scene, and Host.Trigger then throws when it
	/// reads that object's components.
	/// </summary>
	static void Enter (string trigger, string other, bool stay = false) { Host.Trigger (Find (trigger), Find (other), stay); }

	static Vector3 Velocity (string name) { return Find (name).rigidbody.velocity; }

	/// <summary>
	/// Looks up by name only, so any object with that name counts as there.
	/// </summary>
	static string There (string name) { return Find (name) == null ? "removed" : "there"; }

	/// <summary>
	/// A key never set prints 0, GetInt's default.
	/// </summary>
	static string Prefs (params string[] keys) { return string.Join (", ", keys.Select (k => k + " " + PlayerPrefs.GetInt (k))); }

	static void Say (string format, params object[] args) {
		// Flushed first so the host's lines from the frames already played come before this
		// summary line.
		Flush ();
		Console.WriteLine ("  " + format, args);
	}

	static void Flush () {
		foreach (var line in Host.log) Console.WriteLine ("  | " + line);
		Host.log.Clear ();
	}

	// Plays frames and loads a level when the scripts ask for one.
	static int Play (int frames) {
		for (int i = 1; i <= frames; i++) {
			Host.Frame ();
			Flush ();
			// Checked after each frame: the level is loaded at once and the remaining frames are
			// skipped, so Play (300) with a level asked on frame 12 returns 12; Host.Load sets
			// levelAsked back to null.
			if (Host.levelAsked != null) {
				Scenes.Load (Host.levelAsked);
				Say ("level {0} loaded", Application.loadedLevelName);
				return i;
			}
		}
		return frames;
	}

	// Taps the two power bars, each showing what its animation shows at that moment.
	static void Throw (string up, string forward) {
		Play (1);
		// JobTests.ThrowRagdoll shows that this name sets the push: "Full" gives more than "15".
		Find ("vBar").GetComponent<SpriteRenderer> ().sprite.name = up;
		Tap ();
		Play (1);
		Find ("hBar").GetComponent<SpriteRenderer> ().sprite.name = forward;
		Tap ();
		// Two more frames before reading where the ragdoll went.
		Play (2);
		Say ("bars \"{0}\" and \"{1}\": ragdoll thrown to {2}; {3}", up, forward, Find ("metarig").transform.position, Prefs ("Throws", "Plays"));
	}

	static void Restart () {
		// (799, 1), one pixel in from the right edge; JobTests.Restart expects this click to ask
		// for the Throw level again.
		Host.click = new Vector2 (Screen.width - 1, 1);
		Play (1);
	}

	static void Goals () {
		// "0" is an index, which Scenes.Load turns into Goals.
		Scenes.Load ("0");
		Play (1);
		// Range (1, 6) yields 1 to 6; JobTests.Achievements expects a reached check at sorting
		// order 0 and an unreached one at −1.
		var reached = Enumerable.Range (1, 6).Where (i => Find ("check" + i).renderer.sortingOrder == 0);
		Say ("checks reached: [{0}]; A3 {1}, A5 {2}", string.Join (" ", reached), Find ("A3").GetComponent<TextMesh> ().text, Find ("A5").GetComponent<TextMesh> ().text);
	}
}
