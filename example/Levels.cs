// Unity's part of the game: the three levels laid out in code as the editor's scenes would hold
// them, registered in build order. Art is left out; prefabs are kept inactive.
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
	public const int SeaLayer = 4;
	public const int TopSeaLayer = 8;
	public const int GroundLayer = 9;

	// What the program reports on, set each time Main is built.
	public static GameObject player;
	public static GameManager gm;
	public static WhaleController whale;

	public static void Register ()
	{
		Application.AddLevel ("Menu", BuildMenu);
		Application.AddLevel ("Main", BuildMain);
		Application.AddLevel ("End", BuildEnd);
	}

	static GameObject Make (string name, float x, float y, Transform parent = null)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static GameObject Prefab (string name, string tag = "Untagged")
	{
		GameObject go = Make (name, 0, 0);
		go.tag = tag;
		go.SetActive (false);
		return go;
	}

	static BoxCollider2D Box (GameObject go, float width, float height, bool isTrigger)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = isTrigger;
		return box;
	}

	static Rigidbody2D Body (GameObject go, float gravityScale)
	{
		Rigidbody2D rb = go.AddComponent<Rigidbody2D> ();
		rb.gravityScale = gravityScale;
		return rb;
	}

	static GameObject Chunk (string name)
	{
		GameObject chunk = Prefab (name);
		chunk.AddComponent<SeaChunk> ();
		return chunk;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static GunFinController Fin (GameObject whaleObj, float x, float y, float angle, GameObject bullet, float shootTime)
	{
		GameObject fin = Make ("GunFin", x, y, whaleObj.transform);
		fin.transform.rotation = Quaternion.Euler (0, 0, angle);
		GunFinController gun = fin.AddComponent<GunFinController> ();
		gun.bullet = bullet;
		gun.shootTime = shootTime;
		gun.bulletPos = Make ("BulletPos", 0, 0, fin.transform).transform;
		gun.bulletPos2 = Make ("BulletPos2", .6f, 0, fin.transform).transform;
		return gun;
	}

	static void BuildMenu ()
	{
		GameObject menu = Make ("Menu", 0, 0);
		menu.AddComponent<Menu> ();
		menu.AddComponent<Animator> ();
	}

	static void BuildEnd ()
	{
		Make ("End", 0, 0).AddComponent<End> ();
	}

	static void BuildMain ()
	{
		#region prefabs
		GameObject bubble = Prefab ("Bubble");
		bubble.AddComponent<Bubble> ();
		GameObject seaChunk = Chunk ("SeaChunk");
		GameObject seaChunk2 = Chunk ("SeaChunk2");
		GameObject bloodChunk = Chunk ("BloodChunk");
		GameObject shootEffect = Prefab ("ShootEffect");
		GameObject explosion = Prefab ("Explosion");
		GameObject deathAnim = Prefab ("DeathAnim");

		GameObject harpoonObj = Prefab ("Harpoon", "PlayerBullet");
		Body (harpoonObj, 1);
		Box (harpoonObj, .2f, .2f, false);
		Harpoon harpoon = harpoonObj.AddComponent<Harpoon> ();
		harpoon.speed = 2000;
		harpoon.seaMask = 1 << SeaLayer;
		harpoon.bloodChunk = bloodChunk;

		// Straight shots hit by trigger, lobbed and homing shots by collision.
		GameObject straightShot = Prefab ("StraightShot", "EnemyBullet");
		Body (straightShot, 0);
		Box (straightShot, .3f, .3f, true);
		straightShot.AddComponent<SpriteRenderer> ();
		EnemyBullet straight = straightShot.AddComponent<EnemyBullet> ();
		straight.straightShot = true;
		straight.speed = 6;

		GameObject lobbedShot = Prefab ("LobbedShot", "EnemyBullet");
		Body (lobbedShot, 1);
		Box (lobbedShot, .3f, .3f, false);
		EnemyBullet lobbed = lobbedShot.AddComponent<EnemyBullet> ();
		lobbed.speed = 300;
		lobbed.slowInWater = true;
		SplashController splash = lobbedShot.AddComponent<SplashController> ();
		splash.seaChunk = seaChunk;
		splash.seaLayerMask = 1 << SeaLayer;
		splash.topSeaLayerMask = 1 << TopSeaLayer;

		GameObject homingShot = Prefab ("HomingShot", "EnemyBullet");
		Body (homingShot, 0);
		Box (homingShot, .3f, .3f, false);
		homingShot.AddComponent<SpriteRenderer> ();
		homingShot.AddComponent<HomingEnemyBullet> ().speed = 3;
		#endregion

		#region sea and ground
		GameObject sea = Make ("Sea", 12, -10);
		sea.tag = "Sea";
		sea.layer = SeaLayer;
		Box (sea, 46, 20, true);
		sea.AddComponent<SpriteRenderer> ();
		GameObject topSea = Make ("TopSea", 12, 0);
		topSea.layer = TopSeaLayer;
		Box (topSea, 46, .2f, true);
		GameObject ground = Make ("Ground", -17, 0);
		ground.tag = "Ground";
		ground.layer = GroundLayer;
		Box (ground, 6, 1, false);
		#endregion

		#region game manager and HUD
		GameObject gmObj = Make ("GameManager", 0, 0);
		gm = gmObj.AddComponent<GameManager> ();
		gmObj.AddComponent<AudioSource> ();
		gm.playerHealthImage = Make ("PlayerHealthBar", 0, 0).AddComponent<Image> ();
		gm.playerBreathImage = Make ("PlayerBreathBar", 0, 0).AddComponent<Image> ();
		gm.whaleHealthImage = Make ("WhaleHealthBar", 0, 0).AddComponent<Image> ();
		GameObject deadScreen = Make ("DeadScreen", 0, 0);
		deadScreen.SetActive (false);
		gm.deadGroup = deadScreen.AddComponent<CanvasGroup> ();
		GameObject breatheText = Make ("BreatheText", 0, 0);
		gm.breatheText = breatheText.AddComponent<Text> ();
		breatheText.AddComponent<WavyText> ();
		gm.explosionObj = explosion;
		gm.hurtAudioClip = Clip ("Hurt");
		gm.breatheAudioClip = Clip ("Breathe");
		gm.deepBreatheAudioClip = Clip ("DeepBreathe");
		gm.whaleHurtAudioClip = Clip ("WhaleHurt");
		gm.explosionClip = Clip ("Explosion");
		#endregion

		#region player and hand
		player = Make ("Player", 0, -3);
		player.tag = "Player";
		Body (player, 1).drag = 2;
		Box (player, .6f, 1, false);
		player.AddComponent<Animator> ();
		PlayerController pc = player.AddComponent<PlayerController> ();
		pc.bubbleTransform = Make ("BubblePoint", 0, .5f, player.transform).transform;
		pc.groundTransform = Make ("Feet", 0, -.5f, player.transform).transform;
		pc.limit1 = Make ("Limit1", -20, 0).transform;
		pc.limit2 = Make ("Limit2", 8, 0).transform;
		pc.bubbleObj = bubble;
		pc.seaChunk = seaChunk;
		pc.seaChunk2 = seaChunk2;
		pc.seaLayerMask = 1 << SeaLayer;
		pc.topSeaLayerMask = 1 << TopSeaLayer;
		pc.groundMask = 1 << GroundLayer;
		pc.leapFromGround = 300;
		pc.toTorque = 60;
		pc.toTorque2 = 90;
		pc.splashAudioClip = Clip ("Splash");

		GameObject hand = Make ("Hand", 0, -3);
		HandController hc = hand.AddComponent<HandController> ();
		hc.playerHandTransform = Make ("HandPoint", .2f, 0, player.transform).transform;
		hc.player = player;
		PlayerShootController shoot = hand.AddComponent<PlayerShootController> ();
		shoot.bulletPos = Make ("ArmTip", 0, .8f, hand.transform).transform;
		shoot.bulletObj = harpoonObj;
		shoot.bulletShootEffectObj = shootEffect;
		shoot.arm = hand;

		PlayerHealthController health = player.AddComponent<PlayerHealthController> ();
		health.bloodChunk = bloodChunk;
		health.explosionObj = explosion;
		health.deathAnim = deathAnim;
		health.playerHand = hand;
		PlayerBreatheController breathe = player.AddComponent<PlayerBreatheController> ();
		breathe.breathePos = Make ("BreathePoint", 0, .5f, player.transform).transform;
		breathe.seaLayer = 1 << SeaLayer;
		#endregion

		#region whale
		GameObject whaleObj = Make ("Whale", 14, -2);
		whaleObj.AddComponent<Animator> ();
		whaleObj.AddComponent<SpriteRenderer> ();
		whale = whaleObj.AddComponent<WhaleController> ();
		whaleObj.AddComponent<WhaleAnimationEvents> ();
		GameObject target = Make ("WhaleTarget", 0, 0, whaleObj.transform);
		target.tag = "WhaleTarget";
		Box (target, 5, 3, false);
		target.AddComponent<SpriteRenderer> ();
		Fin (whaleObj, -3, -1, -90, straightShot, 1).onTop = true;
		Fin (whaleObj, -2, 2.5f, 20, lobbedShot, 2).doubleShot = true;
		Fin (whaleObj, -3, 1, 90, homingShot, 4);
		#endregion

		#region camera and background
		GameObject cam = Make ("Main Camera", 0, 0);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (0, -1.5f, -10);
		cam.AddComponent<Camera> ().orthographicSize = 6;
		CameraFollow follow = cam.AddComponent<CameraFollow> ();
		follow.player = player;
		follow.whale = whaleObj;
		cam.AddComponent<CameraShake> ();

		GameObject background = Make ("Background", 0, 0);
		background.AddComponent<MeshRenderer> ().sharedMaterial = new Material ();
		Done_BGScroller scroller = background.AddComponent<Done_BGScroller> ();
		scroller.scrollSpeed = .05f;
		scroller.sea = sea;
		background.AddComponent<Follow> ().followObj = cam;
		#endregion
	}
}
