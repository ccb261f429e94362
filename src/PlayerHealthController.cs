/*
 * Tracks hits on the player against health kept in GameManager and shows hurt and death effects.
 * Bullets hitting the collider cost one point and always shake the camera, while bullets touching
 * a trigger cost two and shake only when the player can be hurt. Once health reaches zero Update
 * hides the player and its hand and spawns the death animation.
 */
using UnityEngine;

public class PlayerHealthController : MonoBehaviour 
{
	GameManager gm;
	public GameObject bloodChunk;
	public GameObject explosionObj;
	public GameObject deathAnim;
	public GameObject playerHand;



	void Start () 
	{
		gm = GameObject.Find ("GameManager").GetComponent<GameManager>();	
	}
	
	void Update () 
	{
		if (gm.playerHealth <= 0)
		{
			playerHand.SetActive (false);
			// Deactivating the object stops its Update, so the death animation is spawned once.
			gameObject.SetActive (false);
			Instantiate (deathAnim, transform.position, transform.rotation);
		}
	}

	void SmallSplash()
	{
		for (int i = 0; i < 20; ++i)
		{
			GameObject obj = (GameObject) Instantiate (bloodChunk,transform.position ,Quaternion.identity);
			float rand = Random.Range (0.1f, 0.3f);
			obj.transform.localScale = new Vector2 (rand,rand);
			obj.GetComponent<SeaChunk>().velocityModifier = 0.01f;
			obj.GetComponent<SeaChunk>().bigSplash = true;
			// bigSplash set true makes SeaChunk keep this small upward velocity instead of
			// randomising it.
			obj.GetComponent<SeaChunk>().velocity = new Vector2 (Random.Range(-0.1f,0.1f), Random.Range(0.1f,0.2f));
			Destroy (obj, 2f);
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "EnemyBullet")
		{
			Debug.Log ("HIT BY MISSILE");
			Destroy (col.gameObject);
			GameObject explosionEffect = (GameObject) Instantiate (explosionObj,col.transform.position, Quaternion.identity);
			Destroy (explosionEffect, 1f);

			// The bullet is destroyed and the explosion shown even while invincible; only damage,
			// sound and blood are skipped.
			if (gm.playerInvincible == false)
			{
				AudioSource.PlayClipAtPoint (gm.hurtAudioClip, transform.position);
				gm.playerHealth--;
				SmallSplash();
			}
			Camera.main.GetComponent<CameraShake>().Shake ();
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		
		if (col.gameObject.tag == "EnemyBullet")
		{
			Destroy (col.gameObject);
			
			if (gm.playerInvincible == false)
			{
				gm.playerHealth= gm.playerHealth - 2;
				AudioSource.PlayClipAtPoint (gm.hurtAudioClip, transform.position);
				SmallSplash();
				Camera.main.GetComponent<CameraShake>().Shake ();
			}
		}
	}
}
