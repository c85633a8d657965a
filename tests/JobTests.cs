/*
 * Checks the game's behaviours by loading a level from Scenes, driving the Host loop with touches,
 * clicks, keys, triggers and contacts, and asserting on positions, velocities, PlayerPrefs
 * counters, CBBinding's counters and the lines in Host.log. Load builds the level, plays one frame
 * so Start has run, and clears the log, so an assertion on the log sees only what the test itself
 * caused. Tapped plays one frame with an Ended touch, which the host drops after that frame.
 * CBBinding's counters are static and never reset, so tests that count ads compare with the value
 * read before they act.
 */
using System.Linq;
using Chartboost;
using UnityEngine;
using Xunit;
using static Scenes;

// One test a job of shared/JOBS.md and the branches it rests on, in the example's scenes.
public class JobTests {
	/// <summary>
	/// PlayerPrefs is static, so without this one test's counters would reach the next; xUnit
	/// builds a new instance for each test, so this runs before every one.
	/// </summary>
	public JobTests () { PlayerPrefs.DeleteAll (); }

	static void Load (string level) {
		Scenes.Load (level);
		Host.Frame ();
		Host.log.Clear ();
	}

	static void Tapped () {
		Tap ();
		Host.Frame ();
	}

	[Theory]
	[InlineData ("Full", "Full", 3200, 6000, 0)]
	[InlineData ("15", "15", 1000, 2500, 4)]
	[InlineData ("x", "x", 1000, 2500, 0)]
	public void ThrowRagdoll (string up, string forward, float yForce, float xForce, int throws) {
		if (throws > 0) PlayerPrefs.SetInt ("Throws", throws);
		Load ("Throw");
		var rig = Find ("metarig").transform;
		// Both are moved before a frame: the metarig is expected back at (7, 2.3), while the seat
		// stays where it was put and rope2 is expected to start at it.
		rig.position = new Vector3 ();
		Find ("seat").transform.position = new Vector3 (6, 1, 0);
		Host.Frame ();
		Assert.Equal (new Vector3 (7, 2.3f, 0), rig.position);
		Assert.Equal (new Vector3 (6, 1, 0), Find ("rope2").GetComponent<LineRenderer> ().positions[0]);
		Find ("vBar").GetComponent<SpriteRenderer> ().sprite.name = up;
		Tapped ();
		// After the first tap the up bar's animator is expected to stop and the forward bar's to
		// have Power set.
		Assert.False (Find ("vBar").GetComponent<Animator> ().enabled);
		Assert.True (Find ("hBar").GetComponent<Animator> ().GetBool ("Power"));
		Find ("hBar").GetComponent<SpriteRenderer> ().sprite.name = forward;
		Tapped ();
		Host.Frame ();
		var push = new Vector3 (xForce, yForce, 0) * Time.deltaTime;
		foreach (var part in parts.Append ("metarig")) Assert.Equal (push, Find (part).rigidbody.velocity);
		Assert.Equal (push * .5f, Find ("catapult").rigidbody.velocity);
		// One boop for each of the two taps.
		Assert.Equal (2, Host.log.Count (l => l.StartsWith ("clip boop")));
		Assert.Equal (throws + 1, PlayerPrefs.GetInt ("Throws"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Plays"));
		Host.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (3, 2) } };
		Host.Frame ();
		// The drag's (3, 2) is expected to become (60, 40) of force, so 0.02 × that, (1.2, 0.8),
		// comes on top of the throw's push.
		Assert.Equal (push + new Vector3 (60, 40, 0) * Time.deltaTime, Find ("arm1").rigidbody.velocity);
	}

	[Fact]
	public void Restart () {
		Load ("Throw");
		Host.click = new Vector2 (Screen.width - 1, 1);
		Host.Frame ();
		Assert.Equal ("Throw", Host.levelAsked);
	}

	[Theory]
	[InlineData (9, false)]
	[InlineData (10, true)]
	public void AdEveryTenthPlay (int plays, bool ad) {
		PlayerPrefs.SetInt ("Plays", plays);
		int asked = CBBinding.interstitials;
		Load ("Throw");
		Host.Frame (2);
		var blocker = Find ("Blocker").renderer;
		Assert.Equal (ad, blocker.enabled);
		Assert.Equal (ad ? 1 : 0, CBBinding.interstitials - asked);
		Assert.Equal (ad ? 0 : plays, PlayerPrefs.GetInt ("Plays"));
		Assert.Equal (ad ? 0.97f : 0, blocker.materials[0].color.a, 3);
	}

	[Fact]
	public void AdsManager () {
		Load ("Goals");
		Assert.True (CBBinding.started);
		Host.Pause (true);
		Assert.True (CBBinding.paused);
		Host.Pause (false);
		Assert.False (CBBinding.paused);
		var manager = Find ("ChartBoostManager").GetComponent<gameBoost> ();
		int asked = CBBinding.interstitials;
		// Two frames after gameAd is set one interstitial is expected; turning the manager off
		// sends OnDisable, which is expected to shut the SDK down.
		manager.gameAd = true;
		Host.Frame (2);
		Assert.Equal (asked + 1, CBBinding.interstitials);
		manager.enabled = false;
		Assert.False (CBBinding.started);
	}

	[Fact]
	public void CatapultSeat () {
		Load ("Throw");
		var seat = Find ("catapult").rigidbody;
		seat.transform.position = new Vector3 (26, 1, 0);
		for (int i = 0; i < 2; i++) {
			seat.velocity = new Vector3 (10, 0, 0);
			Host.Frame ();
			Assert.Equal (i == 0 ? -10 : 10, seat.velocity.x);
		}
		Assert.False (seat.isKinematic);
		seat.transform.position = new Vector3 (4, 1, 0);
		Host.Frame ();
		Assert.True (seat.isKinematic);
	}

	[Fact]
	public void CameraFollowsPlayer () {
		Load ("Throw");
		// After Load's frame the camera is expected on the metarig's (7, 2.3) with its own z of
		// −10 kept.
		Assert.Equal (new Vector3 (7, 2.3f, -10), Find ("Cam").transform.position);
	}

	[Fact]
	public void Balloons () {
		Load ("Throw");
		var rig = Find ("metarig").rigidbody;
		rig.isKinematic = false;
		var balloon = Find ("balloon0");
		Host.Trigger (balloon, new GameObject ("blood(Clone)").AddComponent<Collider> ().gameObject);
		Host.Trigger (balloon, Find ("airplane"));
		Assert.Contains (balloon, Host.scene);
		Host.Trigger (balloon, Find ("leg1"));
		Host.Frame ();
		Assert.Equal (Vector3.up * 2500 * Time.deltaTime, rig.velocity);
		Assert.Equal (1, PlayerPrefs.GetInt ("popped"));
		Assert.Contains ("clip pop at (30.0, 10.0, 0.0)", Host.log);
		Assert.DoesNotContain (balloon, Host.scene);
	}

	[Fact]
	public void Airplane () {
		Load ("Throw");
		var plane = Find ("airplane").transform;
		var heights = new System.Collections.Generic.HashSet<float> ();
		for (int i = 0; i < 50; i++) {
			// Reset to x 24 each frame, the plane is expected to go back to 150 and move its −0.8
			// in the same frame, ending at 149.2, at a height from 25 to 64 that varies: more than
			// 10 distinct heights in 50 tries.
			plane.position = new Vector3 (24, 0, 0);
			Host.Frame ();
			Assert.Equal (150 - 40 * Time.deltaTime, plane.position.x, 3);
			heights.Add (plane.position.y);
		}
		Assert.True (heights.Min () >= 25 && heights.Max () <= 64 && heights.Count > 10);
		Hit ("airplane", "Spine");
		Assert.Equal (1, PlayerPrefs.GetInt ("hitPlane"));
	}

	[Fact]
	public void Moon () {
		Load ("Throw");
		// The rock is not a body part and must not count; leg1 must.
		Host.Trigger (Find ("moon"), Find ("rock"), true);
		Assert.False (PlayerPrefs.HasKey ("hitMoon"));
		Host.Trigger (Find ("moon"), Find ("leg1"), true);
		Assert.Equal (1, PlayerPrefs.GetInt ("hitMoon"));
	}

	[Fact]
	public void Devil () {
		Load ("Throw");
		Find ("Spine").rigidbody.isKinematic = false;
		var devil = Find ("devil");
		Host.Trigger (devil, Find ("arm1"), true);
		Host.Trigger (devil, Find ("arm1"), true);
		Assert.Equal (new[] { "clip haha at (120.0, 30.0, 0.0)", "particles Magic play" }, Host.log);
		Assert.True (devil.GetComponent<Animator> ().GetBool ("Throw"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Devil"));
		Host.Frame (74);
		Assert.Equal (new Vector3 (), Find ("arm1").rigidbody.velocity);
		Host.Frame (10);
		var push = Find ("arm1").rigidbody.velocity;
		Assert.InRange (push.x, 80, 120);
		Assert.InRange (push.y, 60, 100);
		foreach (var part in parts) Assert.Equal (push, Find (part).rigidbody.velocity);
		Assert.Single (Host.log, l => l.StartsWith ("clip boom"));
	}

	[Theory]
	[InlineData (25, false)]
	[InlineData (25.1f, true)]
	public void Blood (float speed, bool bleeds) {
		Load ("Throw");
		Host.Contact (Find ("head"), Find ("ground"), new Vector3 (0, speed, 0));
		Host.Frame (2);
		var drops = Host.scene.Where (g => g.name == "blood(Clone)").ToList ();
		Assert.Equal (bleeds ? 1 : 0, PlayerPrefs.GetInt ("blood"));
		Assert.Equal (bleeds ? 2 : 0, drops.Count);
		if (!bleeds) return;
		Assert.Equal (Find ("neck").transform.position, drops[0].transform.position);
		Assert.Equal (Find ("_Blood").transform, drops[0].transform.parent);
		Host.Frame (25);
		Assert.DoesNotContain (drops[0], Host.scene);
	}

	[Fact]
	public void Rocks () {
		Load ("Throw");
		var rock = Find ("rock");
		Hit ("rock", "ground");
		Host.Frame (60);
		Assert.Contains (rock, Host.scene);
		Hit ("rock", "lava");
		Host.Frame (45);
		Assert.Contains (rock, Host.scene);
		Host.Frame (10);
		Assert.DoesNotContain (rock, Host.scene);
	}

	[Fact]
	public void ImpactSounds () {
		Load ("Throw");
		foreach (var other in new[] { "rock", "arm1" }) {
			Hit ("ground", other);
			Hit ("hellFan", other);
		}
		Assert.Equal (new[] { "clip ground at (100.0, 0.0, 0.0)", "clip hard at (140.0, 5.0, 0.0)" }, Host.log);
	}

	[Theory]
	[InlineData (3999, 15000)]
	[InlineData (4000, 4000)]
	public void FanShortOut (float torque, float after) {
		Load ("Throw");
		var force = Find ("fan").GetComponent<ConstantForce> ();
		force.torque = new Vector3 (0, 0, torque);
		Hit ("fan", "rock");
		Assert.Empty (Host.log);
		Hit ("fan", "leg1");
		Assert.Equal (after, force.torque.z);
		Assert.Equal (new[] { "clip soft at (160.0, 5.0, 0.0)" }, Host.log);
	}

	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	public void Achievements (int reached) {
		foreach (var key in new[] { "hitPlane", "hitMoon", "blood", "Devil" }) PlayerPrefs.SetInt (key, reached);
		PlayerPrefs.SetInt ("popped", 999 + reached);
		PlayerPrefs.SetInt ("Throws", 4999 + reached);
		int asked = CBBinding.interstitials;
		Load ("Goals");
		for (int i = 1; i <= 6; i++) Assert.Equal (reached - 1, Find ("check" + i).renderer.sortingOrder);
		Assert.Equal (999 + reached + "/1000", Find ("A3").GetComponent<TextMesh> ().text);
		Assert.Equal (4999 + reached + "/5000", Find ("A5").GetComponent<TextMesh> ().text);
		var blocker = Find ("blocker").renderer;
		// The tap frame plus 198 more, 199 frames in all: one interstitial asked, blocker still
		// hidden, no level yet; within 3 more frames the blocker shows and level "1" is asked.
		Tapped ();
		Host.Frame (198);
		Assert.Equal (asked + 1, CBBinding.interstitials);
		Assert.False (blocker.enabled || Host.levelAsked != null);
		Host.Frame (3);
		Assert.True (blocker.enabled && Host.levelAsked == "1");
	}

	[Fact]
	public void StickManRunner () {
		Load ("Runner");
		var man = Find ("stickMan").transform;
		var anim = man.GetComponent<Animator> ();
		var counter = Find ("counter").GetComponent<GUITexture> ();
		Tapped ();
		Assert.False (anim.GetBool ("Flip"));
		Host.click = new Vector2 (Screen.width / 2, Screen.height * .3f);
		Host.Frame (76);
		Assert.Equal ("two", counter.texture.name);
		Host.Frame (50);
		Assert.Equal ("one", counter.texture.name);
		Assert.Null (Find ("info"));
		Host.Frame (30);
		Assert.Null (Find ("counter"));
		Assert.Equal (6, man.rigidbody.velocity.x);
		Assert.True (anim.GetBool ("Run") && anim.GetBool ("Walk"));
		float top = 0;
		for (int i = 0; i < 16; i++) {
			Tapped ();
			Assert.Equal (i == 0 || i == 15, anim.GetBool ("Flip"));
			top = System.Math.Max (top, man.position.y);
		}
		Assert.InRange (top, 4, 5.7f);
		Host.key = KeyCode.Escape;
		Host.Frame ();
		Assert.Equal ("Runner", Host.levelAsked);
	}
}
