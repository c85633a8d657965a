// The game's scenes, built in code as the editor laid them out: the objects the scripts look up, the tags
// they test, their components and public fields. Art is a blank placeholder: a name and nothing else.
using System.Linq;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Level numbers index this array: "0" is Goals, "1" Throw, "2" Runner.
	/// </summary>
	static readonly string[] levels = { "Goals", "Throw", "Runner" };
	/// <summary>
	/// The nine body parts, each its own body in the scene; JobTests checks that all nine share a
	/// push.
	/// </summary>
	public static readonly string[] parts = "arm1 arm2 arm3 arm4 leg1 leg2 leg3 leg4 Spine".Split (' ');

	/// <summary>
	/// Host.Load empties the old scene before the new one is built; a number outside 0 to 2 throws
	/// IndexOutOfRangeException, and an unknown name builds nothing but still becomes
	/// loadedLevelName.
	/// </summary>
	public static void Load (string level) {
		int index;
		if (int.TryParse (level, out index)) level = levels[index];
		Host.Load (level);
		if (level == "Goals") Goals ();
		if (level == "Throw") Throw ();
		if (level == "Runner") Runner ();
	}

	static void Goals () {
		var goals = new GameObject ("Goals").AddComponent<goalControl> ();
		// Wire links by name, so check1 to check6, blocker, A3 and A5 must each be a public field
		// of goalControl.
		for (int i = 1; i <= 6; i++) Wire (goals, Sprite ("check" + i, "check", -1));
		Wire (goals, Sprite ("blocker", "black", 1), Text ("A3"), Text ("A5"));
		// goals.blocker is only set once Wire has run on the line above; the blocker then starts
		// hidden.
		goals.blocker.renderer.enabled = false;
		new GameObject ("ChartBoostManager").AddComponent<gameBoost> ();
	}

	static void Throw () {
		// The limbs and the metarig all start at (7, 2.3), tagged Player.
		var limbs = parts.Select (n => Body (n, 7, 2.3f, "Player")).ToArray ();
		var rig = Body ("metarig", 7, 2.3f, "Player");
		var ragdoll = rig.AddComponent<throwRagdoll> ();
		var sled = Body ("catapult", 7, 1);
		sled.AddComponent<seatControl> ();
		var seat = Obj ("seat", 7, 1.5f);
		seat.transform.parent = sled.transform;
		var cam = Obj ("Cam");
		// Changes the field in place, which works because Transform.position is a field here.
		cam.transform.position.z = -10;
		cam.AddComponent<followPlayer> ().Player = rig;
		Wire (ragdoll, limbs);
		// The order of this list does not matter, since each object goes to the field of its own
		// name.
		Wire (ragdoll, Sprite ("vBar", "Full", 0), Sprite ("hBar", "Full", 0), Obj ("rope1"), Obj ("rope2"), seat, cam, Art<AudioClip> ("boop"), Art<Texture> ("restart"));
		foreach (var bar in new[] { ragdoll.vBar, ragdoll.hBar }) bar.AddComponent<Animator> ();
		foreach (var rope in new[] { ragdoll.rope1, ragdoll.rope2 }) rope.AddComponent<LineRenderer> ();
		Obj ("Blocker").AddComponent<MeshRenderer> ().enabled = false;
		new GameObject ("ChartBoostManager").AddComponent<gameBoost> ();

		var head = Body ("head", 7, 3, "Player");
		var drop = Obj ("blood");
		drop.AddComponent<timedKill> ().killTimer = 0.5f;
		// Taken out of the scene, so Find and the frame loop never reach it; it serves as the
		// original for copies, which JobTests.Blood finds as blood(Clone).
		Host.scene.Remove (drop);
		Wire (head.AddComponent<bloodControl> (), Obj ("neck", 7, 2.8f), drop);
		// Left empty; JobTests.Blood expects the drops to be parented to it.
		new GameObject ("_Blood");

		// Balloons at (30, 10), (50, 20) and (70, 30).
		for (int i = 0; i < 3; i++) Wire (Obj ("balloon" + i, 30 + 20 * i, 10 + 10 * i).AddComponent<balloonControl> (), Art<AudioClip> ("pop"));
		Obj ("aStart", 150, 40);
		var plane = Body ("airplane", 150, 40);
		// −40 × 0.02 moves it 0.8 left each frame.
		plane.rigidbody.velocity = new Vector3 (-40, 0, 0);
		plane.AddComponent<airplaneControl> ();
		Obj ("moon", 90, 60).AddComponent<moonControl> ();
		var devil = Obj ("devil", 120, 30);
		devil.AddComponent<Animator> ();
		Obj ("Magic", 120, 30).AddComponent<ParticleSystem> ().transform.parent = devil.transform;
		var throwing = devil.AddComponent<devilThrow> ();
		Wire (throwing, limbs);
		Wire (throwing, Art<AudioClip> ("haha"), Art<AudioClip> ("boom"));
		Wire (Obj ("ground", 100, 0).AddComponent<hitGround> (), Art<AudioClip> ("ground"));
		Wire (Obj ("hellFan", 140, 5).AddComponent<hellFan> (), Art<AudioClip> ("hard"));
		var fan = Obj ("fan", 160, 5);
		// Starting torque 1000; JobTests.FanShortOut sets its own.
		fan.AddComponent<ConstantForce> ().torque = new Vector3 (0, 0, 1000);
		Wire (fan.AddComponent<shortOut> (), Art<AudioClip> ("soft"));
		Body ("rock", 170, 20).AddComponent<destroyRocks> ();
		// The only object tagged Finish.
		Obj ("lava", 170, 0, "Finish");
	}

	static void Runner () {
		var man = Body ("stickMan", 0, 0);
		man.AddComponent<Animator> ();
		var counter = Obj ("counter");
		// The counter starts on three; two and one are wired to stickMan.
		counter.AddComponent<GUITexture> ().texture = Art<Texture> ("three");
		Wire (man.AddComponent<stickMan> (), counter, Obj ("info"), Art<Texture> ("two"), Art<Texture> ("one"));
		Obj ("Height", 0, 4);
	}

	/// <summary>
	/// null when no object in the scene has that name.
	/// </summary>
	public static GameObject Find (string name) { return GameObject.Find (name); }

	/// <summary>
	/// One Ended touch, cleared at the end of the next frame.
	/// </summary>
	public static void Tap () { Host.touches = new[] { new Touch { phase = TouchPhase.Ended } }; }

	/// <summary>
	/// a gets relative velocity (0, speed, 0) and b its negative; speed defaults to 5.
	/// </summary>
	public static void Hit (string a, string b, float speed = 5) { Host.Contact (Find (a), Find (b), new Vector3 (0, speed, 0)); }

	static GameObject Obj (string name, float x = 0, float y = 0, string tag = "Untagged") {
		var g = new GameObject (name) { tag = tag };
		g.transform.position = new Vector3 (x, y, 0);
		// Each object gets a Collider, which Host.Contact and Host.Trigger read from the other
		// object.
		g.AddComponent<Collider> ();
		return g;
	}

	static GameObject Body (string name, float x, float y, string tag = "Untagged") {
		var g = Obj (name, x, y, tag);
		// The host's physics step moves only objects that have a Rigidbody.
		g.AddComponent<Rigidbody> ();
		return g;
	}

	static GameObject Sprite (string name, string sprite, int sortingOrder) {
		var g = Obj (name);
		var r = g.AddComponent<SpriteRenderer> ();
		r.sprite = Art<Sprite> (sprite);
		r.sortingOrder = sortingOrder;
		return g;
	}

	static GameObject Text (string name) {
		var g = Obj (name);
		g.AddComponent<TextMesh> ();
		return g;
	}

	/// <summary>
	/// A named object with no content.
	/// </summary>
	static T Art<T> (string name) where T : Object, new () { return new T { name = name }; }

	// Sets each public field that is named like one of the objects, as the editor's links do.
	static void Wire (MonoBehaviour script, params Object[] objects) {
		// Only public fields are found; an object whose name matches none makes GetField return
		// null and this line throw, and a field of another type makes SetValue throw
		// ArgumentException.
		foreach (var o in objects) script.GetType ().GetField (o.name).SetValue (script, o);
	}
}
