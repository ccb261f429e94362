/*
 * Checks the diver's swimming, leaps, splashes, ground contact, aiming, damage, death and breath
 * by playing the Main level through Play. Each test first calls Play.Load, which resets both input
 * axes, reseeds the randomness with 1 and clears the record of sounds played. The test then sets
 * input, mouse or the diver's position and velocity, steps whole frames and asserts on transforms,
 * the Rigidbody2D, the animator, the sounds played and GameManager values. Because Play.Put sets
 * the position and velocity directly, a test often places the diver deep or high for one frame so
 * that the diver's next move counts as entering or leaving the sea.
 */
using UnityEngine;
using Xunit;

public class DiverTests
{
	[Fact]
	public void SwimmingPushesAndTurnsTheDiverWithBubblesOnlyBelowTheSurfaceBetweenTheLimits ()
	{
		Play.Load ("Main");
		Transform diver = Play.diver.transform;
		Input.SetAxis ("Horizontal", 1);
		Play.Frames (1);
		// A full right input turns the diver 10 degrees clockwise in one frame, from 0 to 350.
		// After 30 more frames it must read exactly 270, so the turn stops there and does not go
		// past it.
		Assert.Equal (350, diver.eulerAngles.z, 2);
		// Until checks the condition again after its last frame, so this fails only if no Bubble
		// exists within 30 frames.
		Assert.True (Play.Until (() => GameObject.Find ("Bubble"), 30));
		Transform bubble = GameObject.Find ("Bubble").transform;
		// The bubble's height is taken before the 30 frames so that its rise can be compared
		// afterwards.
		float bubbleY = bubble.position.y;
		Play.Frames (30);
		Assert.True (bubble.position.y > bubbleY);
		Assert.Equal (270, diver.eulerAngles.z, 2);
		Assert.True (Play.rb.velocity.x > 3);
		Assert.Equal (0, Play.rb.gravityScale);

		// The diver is placed far right and just under the surface with the input released. After
		// 60 frames it must stand at exactly x 8 and no bubble may remain.
		diver.position = new Vector3 (30, -.3f, 0);
		Input.SetAxis ("Horizontal", 0);
		Play.Frames (60);
		Assert.Equal (8, diver.position.x);
		Assert.Null (GameObject.Find ("Bubble"));
	}

	[Fact]
	public void LeavingTheSeaSlowlySplashesSmallAndFastLeapsCurledAndSpinning ()
	{
		Play.Load ("Main");
		// A slow rise through the surface at 3 units/s must spawn a SeaChunk, but it must neither
		// play the splash sound nor curl the diver.
		Play.Put (Play.diver, 0, .45f, 0, 3);
		Play.Frames (1);
		Assert.NotNull (GameObject.Find ("SeaChunk"));
		Assert.False (Play.Played (Play.pc.splashAudioClip));
		Assert.False (Play.pc.anim.GetBool ("curled"));

		// One frame deep at y -1 puts the diver in the sea, so the next placement counts as
		// leaving it.
		Play.Put (Play.diver, 0, -1, 0, 0);
		Play.Frames (1);
		// A fast exit at 8 units/s must leave the diver curled with an upward speed above 20. That
		// is more than the 8 it was given, so leaving the sea adds a push.
		Play.Put (Play.diver, 0, .45f, -2, 8);
		Play.Frames (1);
		Assert.True (Play.pc.anim.GetBool ("curled"));
		Assert.True (Play.rb.velocity.y > 20);
		Assert.Equal (Play.pc.toTorque2, Play.pc.torque);
		Assert.True (Play.Played (Play.pc.splashAudioClip));
	}

	[Fact]
	public void FallingInFastSplashesBigAndTheTopStripSplashesAtTheBubblePoint ()
	{
		Play.Load ("Main");
		// A diver resting in the top strip of the sea, at y .05, must splash 1.5 below the bubble
		// point.
		Play.Put (Play.diver, 0, .05f, 0, 0);
		Play.Frames (1);
		Assert.Equal (Play.pc.bubbleTransform.position.y - 1.5f, GameObject.Find ("SeaChunk").transform.position.y, 2);

		// Each frame at y 1 puts the diver out of the sea, so the next frame at .55 is an entry. A
		// fall at 2 units/s must make no sound, while a fall at 5 must play the splash.
		Play.Put (Play.diver, 0, 1, 0, 0);
		Play.Frames (1);
		Play.Put (Play.diver, 0, .55f, 0, -2);
		Play.Frames (1);
		Assert.True (Play.pc.inSea);
		Assert.False (Play.Played (Play.pc.splashAudioClip));
		Play.Put (Play.diver, 0, 1, 0, 0);
		Play.Frames (1);
		Play.Put (Play.diver, 0, .55f, 0, -5);
		Play.Frames (1);
		Assert.True (Play.Played (Play.pc.splashAudioClip));
	}

	[Fact]
	public void OnGroundTheDiverStandsAndLeapsThenLeavesTheGroundCurledAndSpinning ()
	{
		Play.Load ("Main");
		// The diver is dropped above the ground at x -17 and must land within 20 frames.
		Play.Put (Play.diver, -17, 1.2f, 0, 0);
		Assert.True (Play.Until (() => Play.pc.onGround, 20));
		Assert.Equal ("standing", Play.pc.anim.lastPlayed);
		Assert.True (Play.rb.freezeRotation);

		// Holding up must lift the diver off the ground within 20 frames, curled and with a torque
		// set.
		Input.SetAxis ("Vertical", 1);
		Assert.True (Play.Until (() => !Play.pc.onGround, 20));
		Assert.True (Play.rb.velocity.y > 0);
		Assert.Equal ("curled2", Play.pc.anim.lastPlayed);
		Assert.NotEqual (0, Play.pc.torque);

		// Ground at the shore: sinking from it into the sea leaves the ground behind.
		Input.SetAxis ("Vertical", 0);
		// The ground is moved to x -12 so that the diver at -11 stands at the shore and sinks.
		// After it reaches the sea, 5 more frames must pass without onGround being set again.
		GameObject.Find ("Ground").transform.position = new Vector3 (-12, 0, 0);
		Play.Put (Play.diver, -11, 1.2f, 0, 0);
		Assert.True (Play.Until (() => Play.pc.inSea, 40));
		Play.Frames (5);
		Assert.False (Play.pc.onGround);
	}

	[Fact]
	public void TheHandTurnsToTheMouseAndAClickFiresAHarpoonAlongTheArm ()
	{
		Play.Load ("Main");
		GameObject hand = GameObject.Find ("Hand");
		// With the mouse down and to the left, the hand must face 90 degrees, to a whole degree,
		// and the diver must flip to scale x -1. Pointing right flips it back to 1.
		Program.PointMouse (-5, -3);
		Play.Frames (1);
		Assert.Equal (90, hand.transform.eulerAngles.z, 0);
		Assert.Equal (-1, Play.diver.transform.localScale.x);
		Program.PointMouse (5, 2);
		Play.Frames (1);
		Assert.Equal (1, Play.diver.transform.localScale.x);

		// One click must spawn a Harpoon at the x of bulletPos, turned to the hand's angle,
		// together with a ShootEffect.
		Input.PressMouseButton (0);
		Play.Frames (1);
		Transform harpoon = GameObject.Find ("Harpoon").transform;
		Assert.NotNull (GameObject.Find ("ShootEffect"));
		Assert.Equal (hand.GetComponent<PlayerShootController> ().bulletPos.position.x, harpoon.position.x, 4);
		Assert.Equal (hand.transform.eulerAngles.z, harpoon.eulerAngles.z, 2);
	}

	[Fact]
	public void BulletsCostOneByCollisionAndTwoByTriggerNoneWhileInvincible ()
	{
		Play.Load ("Main");
		GunFinController[] fins = Levels.whale.GetComponentsInChildren<GunFinController> ();
		Vector3 at = Play.diver.transform.position;
		// The health values show that fins[0]'s bullet costs 2 (100 to 98) and fins[2]'s bullet
		// costs 1 (98 to 97).
		Object.Instantiate (fins[0].bullet, at, Quaternion.identity);
		Play.Frames (1);
		Assert.Equal (98, Play.gm.playerHealth);
		Assert.True (Play.Played (Play.gm.hurtAudioClip));
		Assert.NotNull (GameObject.Find ("BloodChunk"));
		Assert.True (Camera.main.GetComponent<CameraShake> ().shake_intensity > 0);
		Object.Instantiate (fins[2].bullet, at, Quaternion.identity);
		Play.Frames (1);
		Assert.Equal (97, Play.gm.playerHealth);

		// While the diver is invincible, health stays at 97, yet both shots must still be gone
		// after one frame.
		Play.gm.playerInvincible = true;
		Object.Instantiate (fins[0].bullet, at, Quaternion.identity);
		Object.Instantiate (fins[1].bullet, at, Quaternion.identity);
		Play.Frames (1);
		Assert.Equal (97, Play.gm.playerHealth);
		Assert.Null (GameObject.Find ("StraightShot"));
		Assert.Null (GameObject.Find ("LobbedShot"));
	}

	[Fact]
	public void AtNoHealthTheDiverDiesAndOnlyThenRReloadsMain ()
	{
		Play.Load ("Main");
		GameObject diver = Play.diver;
		// Before death, R must not reload the level: after 2 frames the same diver object is still
		// in place.
		Input.PressKey (KeyCode.R);
		Play.Frames (2);
		Assert.Same (diver, Play.diver);

		Play.gm.playerHealth = 0;
		Play.Frames (1);
		Assert.False (diver.activeSelf);
		// Assert.False on a GameObject relies on its bool conversion, which is false when no Hand
		// is found.
		Assert.False (GameObject.Find ("Hand"));
		Assert.NotNull (GameObject.Find ("DeathAnim"));
		Assert.True (Play.gm.deadGroup.gameObject.activeSelf);
		Assert.True (Play.gm.whaleInvincible);
		// Once the diver is dead, R reloads Main within 2 frames, which gives a new diver with
		// health reset to 100.
		Input.PressKey (KeyCode.R);
		Play.Frames (2);
		Assert.NotSame (diver, Play.diver);
		Assert.Equal (100, Play.gm.playerHealth);
	}

	[Fact]
	public void BreathDrainsUnderWaterCostsHealthOnceASecondOnlyWhenEmptyAndRefillsAtTheSurface ()
	{
		Play.Load ("Main");
		// The 60 frames take the diver under water. The next 10 frames must take 30 breath, so 3
		// go per frame.
		Play.Frames (60);
		int breath = Play.gm.playerBreath;
		Play.Frames (10);
		Assert.Equal (breath - 30, Play.gm.playerBreath);

		// With breath at 3, the first frame only empties it and health stays 100. The next frame,
		// with breath empty, costs 1 health and shows the text, plays the sound and shakes the
		// camera. The next loss must come after more than 46 and at most 56 frames.
		Play.gm.playerBreath = 3;
		Play.Frames (1);
		Assert.Equal (100, Play.gm.playerHealth);
		Play.Frames (1);
		Assert.Equal (99, Play.gm.playerHealth);
		Assert.True (Play.gm.breatheText.enabled);
		Assert.True (Play.Played (Play.gm.breatheAudioClip));
		Assert.True (Camera.main.GetComponent<CameraShake> ().shake_intensity > 0);
		Play.Frames (45);
		Assert.Equal (99, Play.gm.playerHealth);
		Play.Frames (10);
		Assert.Equal (98, Play.gm.playerHealth);

		// Back at the surface, the first frame plays the deep breath and the next frame must show
		// breath at 20.
		Play.Put (Play.diver, 0, -.3f, 0, 0);
		Play.Frames (1);
		Assert.True (Play.Played (Play.gm.deepBreatheAudioClip));
		Play.Frames (1);
		Assert.Equal (20, Play.gm.playerBreath);
	}
}
