/*
 * Checks the harpoon's flight, the whale's health and stages, its end and show sequence, and the
 * gun fins' shots, all played through Play in Main. Fire is the shared way to shoot: it aims the
 * hand, lets a frame pass, clicks and lets two more pass, so a moving Harpoon exists before the
 * test looks for it. Stage and health changes are made directly on GameManager or the whale, and
 * the results are checked frame by frame.
 */
using UnityEngine;
using Xunit;

public class WhaleTests
{
	/// <summary>
	/// The frame before the click turns the hand to the mouse. The two after it spawn the harpoon
	/// and start it moving.
	/// </summary>
	static Rigidbody2D Fire (float x, float y)
	{
		Program.PointMouse (x, y);
		Play.Frames (1);
		Input.PressMouseButton (0);
		Play.Frames (2);
		return GameObject.Find ("Harpoon").GetComponent<Rigidbody2D> ();
	}

	/// <summary>
	/// Returns the length of the velocity, e.g. (6, 8) gives 10.
	/// </summary>
	static float Speed (Rigidbody2D rb)
	{
		return (float)System.Math.Sqrt (rb.velocity.x * rb.velocity.x + rb.velocity.y * rb.velocity.y);
	}

	[Fact]
	public void HarpoonFliesNoseFirstAtHalfSpeedWithoutGravityInTheSeaAndFallsInAir ()
	{
		Play.Load ("Main");
		Rigidbody2D harpoon = Fire (5, 10);
		Assert.Equal (0, harpoon.gravityScale);
		// Launched at half force in the sea (20 units/s), then halved on entering it.
		float seaSpeed = Speed (harpoon);
		Assert.Equal (10, seaSpeed, 0);
		// Once above y .2 the harpoon is in air. One frame later it must have gravity scale 5 and
		// more than 1.8 times its sea speed, so leaving the sea about doubles the speed.
		Assert.True (Play.Until (() => harpoon.transform.position.y > .2f, 50));
		Play.Frames (1);
		Assert.Equal (5, harpoon.gravityScale);
		Assert.True (Speed (harpoon) > 1.8f * seaSpeed);
		Vector2 v = harpoon.velocity;
		Play.Frames (10);
		Assert.True (harpoon.velocity.y < v.y);
		v = harpoon.velocity;
		// The nose leads: the angle is the velocity's heading less 90, wrapped into 0..360, so a
		// velocity straight up gives 90 - 90 = 0.
		Assert.Equal (Mathf.Repeat (Mathf.Atan2 (v.y, v.x) * Mathf.Rad2Deg - 90, 360), harpoon.transform.eulerAngles.z, 0);
	}

	[Fact]
	public void HarpoonHittingTheWhaleCostsItOneHealthUnlessItIsInvincible ()
	{
		Play.Load ("Main");
		// The whale is invincible, so the harpoon must be gone within 150 frames with whale health
		// still 500.
		Play.gm.whaleInvincible = true;
		Rigidbody2D harpoon = Fire (14, -2);
		Assert.True (Play.Until (() => !harpoon, 150));
		Assert.Equal (500, Play.gm.whaleHealth);

		Play.gm.whaleInvincible = false;
		harpoon = Fire (14, -2);
		Assert.True (Play.Until (() => !harpoon, 150));
		Assert.Equal (499, Play.gm.whaleHealth);
		Assert.True (Play.Played (Play.gm.whaleHurtAudioClip));
		Assert.NotNull (GameObject.Find ("BloodChunk"));
	}

	[Fact]
	public void WhaleStagesFollowItsDamageUntilItExplodesAndTheEndScreenLoads ()
	{
		Play.Load ("Main");
		Animator anim = Levels.whale.GetComponent<Animator> ();
		// Each pair of values brackets a stage: index i / 2 picks the flag, and odd i is the value
		// just past the threshold, so the flag must be set there. For example, i = 5 gives health
		// 349 and flag "2", which must be true.
		int[] health = { 500, 499, 493, 492, 350, 349, 200, 199 };
		string[] flag = { "awake", "1", "2", "3" };
		for (int i = 0; i < health.Length; i++) {
			Play.gm.whaleHealth = health[i];
			Play.Frames (1);
			Assert.Equal (i % 2 == 1, anim.GetBool (flag[i / 2]));
		}
		Assert.Equal (3, Levels.whale.state);
		Assert.True (Play.gm.GetComponent<AudioSource> ().isPlaying);

		// Stage changes leave the diver invincible for a while, so the test waits until that ends
		// and then checks that the whale's death sets it again.
		Assert.True (Play.Until (() => !Play.gm.playerInvincible, 200));
		Play.gm.whaleHealth = 0;
		Play.Frames (2);
		Assert.True (anim.GetBool ("4"));
		Assert.Equal (4, Levels.whale.state);
		Assert.True (Play.gm.playerInvincible);
		Assert.Equal (Color.gray, Levels.whale.GetComponent<SpriteRenderer> ().color);
		Assert.NotNull (GameObject.Find ("Explosion"));
		// End must load within 150 frames. The GameManager object found there has its GameManager
		// component removed but keeps DontDestroyOnLoad.
		Assert.True (Play.Until (() => Application.loadedLevelName == "End", 150));
		GameObject kept = GameObject.Find ("GameManager");
		Assert.Null (kept.GetComponent<GameManager> ());
		Assert.NotNull (kept.GetComponent<DontDestroyOnLoad> ());
	}

	[Fact]
	public void ShowingTheWhaleMovesAndZoomsTheCameraWhileTheDiverIsInvincible ()
	{
		Play.Load ("Main");
		Camera cam = Camera.main;
		// After ShowWhale(2) and 90 frames, the camera must sit at x 12, zoomed to size 10, with
		// the diver invincible. About 20 frames later the show ends, and 100 more frames return
		// the camera to x 3.5.
		Levels.whale.ShowWhale (2);
		Play.Frames (90);
		Assert.True (Play.gm.playerInvincible);
		Assert.Equal (12, cam.transform.position.x, 0);
		Assert.Equal (10, cam.orthographicSize, 0);
		Play.Frames (20);
		Assert.False (Play.gm.playerInvincible);
		Assert.False (cam.GetComponent<CameraFollow> ().showWhale);
		Play.Frames (100);
		Assert.Equal (3.5f, cam.transform.position.x, 0);
	}

	[Fact]
	public void GunFinsHoldFireUntilStateTwoThenShootStraightLobbedAndHomingShots ()
	{
		Play.Load ("Main");
		// In stage 1 no StraightShot may appear in 100 frames. Stage 2, with the diver at (0, -1),
		// must fire one within 2 frames, moving straight left at 6 units/s.
		Levels.whale.SetState (1);
		Play.Frames (100);
		Assert.Null (GameObject.Find ("StraightShot"));

		Play.Put (Play.diver, 0, -1, 0, 0);
		Levels.whale.SetState (2);
		Play.Frames (2);
		GameObject straight = GameObject.Find ("StraightShot");
		Assert.Equal (10, straight.GetComponent<SpriteRenderer> ().sortingOrder);
		Assert.Equal (-6, straight.GetComponent<Rigidbody2D> ().velocity.x, 3);
		Assert.Equal (0, straight.GetComponent<Rigidbody2D> ().velocity.y, 3);

		Rigidbody2D lobbed = GameObject.Find ("LobbedShot").GetComponent<Rigidbody2D> ();
		Vector2 before = lobbed.velocity;
		// The test passes only if before.x is negative. For example, -6 waits for x above -3 and
		// then expects -2, so the shot drops to a third of its speed in one frame.
		Assert.True (Play.Until (() => lobbed.velocity.x > before.x / 2, 100));
		Assert.Equal (before.x / 3, lobbed.velocity.x, 3);

		Transform homing = GameObject.Find ("HomingShot").transform;
		// A harpoon aimed at the homing shot must destroy the shot, and the harpoon must be gone
		// as well.
		Rigidbody2D harpoon = Fire (homing.position.x, homing.position.y);
		Assert.True (Play.Until (() => !homing, 150));
		Assert.False (harpoon);

		Play.Put (Play.diver, 0, -4, 0, 0);
		Assert.True (Play.Until (() => GameObject.Find ("HomingShot"), 300));
		homing = GameObject.Find ("HomingShot").transform;
		// With explodeTime set to 1, the shot must still exist after 49 frames, having turned past
		// 90 degrees. Within 3 more frames it must be gone, leaving an Explosion.
		homing.GetComponent<HomingEnemyBullet> ().explodeTime = 1;
		Play.Frames (49);
		Assert.True (homing);
		Assert.True (homing.eulerAngles.z > 90);
		Play.Frames (3);
		Assert.False (homing);
		Assert.NotNull (GameObject.Find ("Explosion"));
	}
}
