/*
 * Covers the menu and end screens, the HUD bars, Sleep, the camera's follow and shake, and the
 * small effects in Main. Each test loads a level through Play.Load and then steps whole frames, so
 * every delay is checked as a count of frames. Some tests load later levels with
 * Application.LoadLevel directly to check objects kept across a load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void MenuLeavesFullScreenAndStartLoadsMainAfterThreeQuartersOfASecondNotBefore ()
	{
		// fullScreen is set before the load so the menu can be seen clearing it.
		Screen.fullScreen = true;
		Play.Load ("Menu");
		Assert.False (Screen.fullScreen);
		GameObject menu = GameObject.Find ("Menu");
		menu.GetComponent<Menu> ().StartGame ();
		Assert.Equal ("MenuGo 1", menu.GetComponent<Animator> ().lastPlayed);
		// The wait is bracketed: still Menu after 37 frames and Main on the 38th, which pins the
		// 0.75 s delay to that one frame.
		Play.Frames (37);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Play.Frames (1);
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	[Fact]
	public void EndScreenRemovesTheKeptGameManagerAndLoadsMenu ()
	{
		Play.Load ("End");
		// The kept GameManager is made after End loads. GoToMainMenu must destroy it, and
		// Assert.False sees the destroyed object as false.
		GameObject kept = new GameObject ("GameManager");
		Object.DontDestroyOnLoad (kept);
		GameObject.Find ("End").GetComponent<End> ().GoToMainMenu ();
		Play.Frames (1);
		Assert.False (kept);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BarsShowFractionsOfTheStartingValuesAndSleepFreezesTime ()
	{
		Play.Load ("Main");
		// These give the starting values behind the bars: 50/100 = .5 health, 250/1000 = .25
		// breath and 125/500 = .25 for the whale.
		Play.gm.playerHealth = 50;
		Play.gm.playerBreath = 250;
		Play.gm.whaleHealth = 125;
		Play.Frames (1);
		Assert.Equal (.5f, Play.gm.playerHealthImage.fillAmount);
		Assert.Equal (.25f, Play.gm.playerBreathImage.fillAmount);
		Assert.Equal (.25f, Play.gm.whaleHealthImage.fillAmount);

		// Sleep(3) freezes the clock from the next frame: Time.time holds for 3 frames and moves
		// again on the 4th.
		Play.gm.Sleep (3);
		Play.Frames (1);
		float frozen = Time.time;
		Play.Frames (3);
		Assert.Equal (frozen, Time.time);
		Play.Frames (1);
		Assert.True (Time.time > frozen);
	}

	[Fact]
	public void CameraFollowsTheDiverLeadingToTheWhaleAndShakesThenSettles ()
	{
		Play.Load ("Main");
		// The 150 frames let the camera settle. Its target x leads a quarter of the way from the
		// diver toward x 14, so a diver at x 2 gives 2 + 12 * .25 = 5. Its target y sits 1.5 above
		// the diver.
		Play.Frames (150);
		Camera cam = Camera.main;
		Vector3 diver = Play.diver.transform.position;
		Vector3 target = new Vector3 (diver.x + (14 - diver.x) * .25f, diver.y + 1.5f, cam.transform.position.z);
		Assert.Equal (target.x, cam.transform.position.x, 1);
		Assert.Equal (target.y, cam.transform.position.y, 1);
		Assert.Equal (6, cam.orthographicSize, 1);

		// A shake must move the camera off target within one frame and wear out within 45 frames.
		// After 60 more frames the camera must be back on target with no tilt.
		cam.GetComponent<CameraShake> ().Shake ();
		Play.Frames (1);
		Assert.NotEqual (target.x, cam.transform.position.x, 3);
		Play.Frames (45);
		Assert.True (cam.GetComponent<CameraShake> ().shake_intensity <= 0);
		Play.Frames (60);
		Assert.Equal (target.x, cam.transform.position.x, 1);
		Assert.Equal (Quaternion.identity, cam.transform.rotation);
	}

	[Fact]
	public void EffectsSplashScrollPulseFollowAndKeep ()
	{
		Play.Load ("Main");
		GameObject lobbed = Levels.whale.GetComponentsInChildren<GunFinController> ()[1].bullet;
		// A lobbed shot, turned 180 degrees, falls into the sea at x 3. Its SeaChunk must rise
		// during the first 3 frames and sink below its start within 20 more.
		GameObject shot = (GameObject)Object.Instantiate (lobbed, new Vector3 (3, .5f, 0), Quaternion.Euler (0, 0, 180));
		Assert.Null (GameObject.Find ("SeaChunk"));
		Assert.True (Play.Until (() => shot.GetComponent<SplashController> ().inSea, 20));
		Transform chunk = GameObject.Find ("SeaChunk").transform;
		float startY = chunk.position.y;
		Play.Frames (3);
		Assert.True (chunk.position.y > startY);
		Play.Frames (20);
		Assert.True (chunk.position.y < startY);

		GameObject background = GameObject.Find ("Background");
		Vector3 gap = Camera.main.transform.position - background.transform.position;
		Material sea = background.GetComponent<Renderer> ().sharedMaterial;
		float min = 2, max = 0;
		// Over 70 frames, BreatheText's scale must pulse down to .8 and up to 1.2. Min and max
		// start at 2 and 0 so that the first sample replaces both.
		for (int i = 0; i < 70; i++) {
			Play.Frames (1);
			float scale = GameObject.Find ("BreatheText").transform.localScale.x;
			min = System.Math.Min (min, scale);
			max = System.Math.Max (max, scale);
		}
		Assert.Equal (.8f, min, 2);
		Assert.Equal (1.2f, max, 2);
		// The sea texture must scroll at .05 per second, wrapped into 0..1, and the background
		// must keep its y gap to the camera. Turning the scroller off must reset the offset to 0.
		Assert.Equal (Mathf.Repeat (Time.time * .05f, 1), sea.GetTextureOffset ("_MainTex").x, 4);
		Assert.Equal (gap.y, (Camera.main.transform.position - background.transform.position).y, 4);
		background.GetComponent<Done_BGScroller> ().enabled = false;
		Assert.Equal (0, sea.GetTextureOffset ("_MainTex").x);

		// The DontDestroyOnLoad component must keep Keeper through the load of End. The object is
		// destroyed afterwards because the engine's state is shared by later tests.
		GameObject keeper = new GameObject ("Keeper");
		keeper.AddComponent<DontDestroyOnLoad> ();
		Play.Frames (1);
		Application.LoadLevel ("End");
		Play.Frames (1);
		Assert.True (keeper);
		Object.Destroy (keeper);
	}
}
