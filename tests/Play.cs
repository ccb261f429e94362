using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the example's levels as the program does: loads, input and frames.</summary>
static class Play
{
	static Play ()
	{
		Levels.Register ();
	}

	public static GameManager gm { get { return Levels.gm; } }
	public static GameObject diver { get { return Levels.player; } }
	public static PlayerController pc { get { return Levels.player.GetComponent<PlayerController> (); } }
	public static Rigidbody2D rb { get { return Levels.player.GetComponent<Rigidbody2D> (); } }

	/// <summary>Loads a level with nothing carried over, then runs its Awake and Start.</summary>
	public static void Load (string level)
	{
		Object.Destroy (GameObject.Find ("GameManager"));
		Input.SetAxis ("Horizontal", 0);
		Input.SetAxis ("Vertical", 0);
		Random.InitState (1);
		Application.LoadLevel (level);
		Frames (2);
		AudioSource.playedAtPoint.Clear ();
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.RunFrame ();
	}

	/// <summary>Runs frames until done says so, at most max of them.</summary>
	public static bool Until (System.Func<bool> done, int max)
	{
		for (int i = 0; i < max && !done (); i++)
			Engine.RunFrame ();
		return done ();
	}

	public static void Put (GameObject go, float x, float y, float vx, float vy)
	{
		go.transform.position = new Vector3 (x, y, 0);
		go.GetComponent<Rigidbody2D> ().velocity = new Vector2 (vx, vy);
	}

	public static bool Played (AudioClip clip)
	{
		return AudioSource.playedAtPoint.Contains (clip);
	}
}
