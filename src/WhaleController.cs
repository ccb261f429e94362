/*
 * Steps the whale's animator through stages as GameManager's whale health falls below its maximum,
 * and starts the music once. At zero health it makes the player invincible and adds
 * DontDestroyOnLoad to GameManager a single time. The remaining public methods show explosions
 * over the whale's collider, set its state, hand off to the camera, or load the end scene.
 */
using UnityEngine;

public class WhaleController : MonoBehaviour 
{
	GameManager gm;
	Animator anim;
	public int state;
	bool hasPlayedMusic;
	bool addedDontDestroyOnLoad;
	void Start () 
	{
		gm = GameObject.Find ("GameManager").GetComponent<GameManager>();
		anim = GetComponent<Animator>();
	}
	
	void Update () 
	{

		if (gm.whaleHealth < gm.maxWhaleHealth)
		{
			anim.SetBool ("awake", true);
		}
		// Thresholds count down from the maximum: with 400 max and 200 health, "awake", "1" and
		// "2" are set but not "3", since 200 is not below 100.
		if (gm.whaleHealth < gm.maxWhaleHealth - 7.5f)
		{
			// Guarded so the GameManager's AudioSource is started once, not restarted each frame.
			if (hasPlayedMusic == false)
			{
				hasPlayedMusic = true;
				gm.GetComponent<AudioSource>().Play();
			}
			anim.SetBool ("1", true);

		}
		if (gm.whaleHealth < gm.maxWhaleHealth - 150f)
		{
			anim.SetBool ("2", true);

		}
		if (gm.whaleHealth < gm.maxWhaleHealth - 300f)
		{
			anim.SetBool ("3", true);

		}
		if (gm.whaleHealth <= 0)
		{
			// The flag keeps this component from being added again on every frame at zero health.
			if (addedDontDestroyOnLoad == false)
			{
				addedDontDestroyOnLoad = true;
				gm.gameObject.AddComponent<DontDestroyOnLoad>();
			}
			gm.playerInvincible = true;
			anim.SetBool ("4", true);

		}
	}
	public void GoToEndScreen()
	{
		Debug.Log ("GO TO END SCREEN");
		gm.gameObject.AddComponent<DontDestroyOnLoad>();
		// Destroys the GameManager component only; its GameObject, which now has
		// DontDestroyOnLoad, stays.
		Destroy (gm);
		Application.LoadLevel ("End");
	}

	public void Explode()
	{
		SpriteRenderer[] spriteRenderers = GetComponentsInChildren<SpriteRenderer> ();
		foreach (SpriteRenderer spriteRenderer in spriteRenderers)
		{
			spriteRenderer.color = Color.gray;
		}
		AudioSource.PlayClipAtPoint (gm.explosionClip, transform.position);

		// Each explosion is placed at a random point inside the bounds of the first child collider
		// found.
		Bounds b = GetComponentInChildren<Collider2D>().bounds;
		GameObject explosionEffect = (GameObject) Instantiate (gm.explosionObj,new Vector2( b.min.x + Random.Range(0,b.size.x),b.min.y + Random.Range (0,b.size.y)), Quaternion.identity);
		Destroy (explosionEffect, 1f);
		GameObject explosionEffect2 = (GameObject) Instantiate (gm.explosionObj,new Vector2( b.min.x + Random.Range(0,b.size.x),b.min.y + Random.Range (0,b.size.y)), Quaternion.identity);
		Destroy (explosionEffect2, 1f);
		GameObject explosionEffect3 = (GameObject) Instantiate (gm.explosionObj,new Vector2( b.min.x + Random.Range(0,b.size.x),b.min.y + Random.Range (0,b.size.y)), Quaternion.identity);
		Destroy (explosionEffect3, 1f);
		GameObject explosionEffect4 = (GameObject) Instantiate (gm.explosionObj,new Vector2( b.min.x + Random.Range(0,b.size.x),b.min.y + Random.Range (0,b.size.y)), Quaternion.identity);
		Destroy (explosionEffect4, 1f);
	}

	public void SetState(int stateToSet)
	{
		state = stateToSet;
	}

	public void ShowWhale(float time)
	{
		Camera.main.GetComponent<CameraFollow>().ShowWhale (time);
	}
}
