/*
 * Drives the player in two modes, swimming in the sea with gravity off and moving on land or
 * through the air with gravity on, and switches between them through the sea trigger callbacks.
 * Update runs in a fixed order each frame: clamp x, detect leaving ground, re-level on ground,
 * surface splash, apply spin torque, then move. The fields torque, onGround, currentGround and
 * inSea are shared between Update and the collision and trigger callbacks. Entering or leaving the
 * sea also spawns SeaChunk particles whose motion comes from the values set here.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	public float speed = 5.0f;
	public float leapMod = 100.0f;
	public float directionAngle;
	Rigidbody2D rigidbody2D;
	float smoothSpeed = 10.0f;
	public Transform bubbleTransform;
	public GameObject bubbleObj;
	public LayerMask seaLayerMask;
	public LayerMask topSeaLayerMask;
	public GameObject seaChunk;
	public GameObject seaChunk2;
	public bool inSea;
	public bool inAir;
	public Animator anim;
	public Transform groundTransform;
	public LayerMask groundMask;
	public bool onGround;
	public GameObject currentGround;
	public float leapFromGround = 1500f;
	public float toTorque;
	public float toTorque2;
	public float torque;
	public Transform limit1;
	public Transform limit2;
	public AudioClip splashAudioClip;

	void Start () 
	{
		rigidbody2D = GetComponent<Rigidbody2D>();
		// Seeds the swim heading from the current rotation so RotatePlayer starts turning from the
		// real orientation.
		directionAngle = transform.eulerAngles.z;
		anim = GetComponent<Animator>();
	}
	
	void Update () 
	{
		#region camera bounds
		Vector2 pos = transform.position;
		// Keeps x between the two limit transforms, which assumes limit1 lies left of limit2.
		pos.x = Mathf.Clamp(pos.x,limit1.position.x,limit2.position.x);
		transform.position = pos;
		#endregion

		#region exit ground
		Collider2D col2D = Physics2D.OverlapCircle (groundTransform.position, 1f, groundMask);
		// Only the frame the ground probe, a radius-1 circle, first finds nothing while onGround
		// is still set starts the airborne spin.
		if (col2D == null && onGround)
		{
			Debug.Log ("exiting ground");
			onGround = false;
			rigidbody2D.freezeRotation = false;
			anim.SetBool ("onGround", false);
			anim.Play ("curled2");

			// Spin follows travel direction: moving left gives +toTorque (counter-clockwise),
			// moving right gives -toTorque; with zero x velocity the sprite's facing, from the
			// sign of localScale.x, decides.
			if (rigidbody2D.velocity.x < 0)
			{
				torque = toTorque;	
			}
			else if (rigidbody2D.velocity.x > 0)
			{
				torque = -toTorque;
			}
			else
			{
				if (transform.localScale.x < 0)
					torque = toTorque;
				else
					torque = -toTorque;
			}
		}
		#endregion
		#region back to ground
		if (onGround)
		{
			// Uses the collider's bottom edge, centre y minus half its height, against the ground
			// object's pivot y; this runs every frame the condition holds while onGround.
			if (transform.position.y - GetComponent<BoxCollider2D>().bounds.size.y/2f > currentGround.transform.position.y)
			{
				transform.rotation = Quaternion.EulerAngles (transform.rotation.x,transform.rotation.y,0);
				rigidbody2D.freezeRotation = true;
				anim.SetBool ("onGround", true);
				anim.Play ("standing");
			}
		}
		#endregion

		#region top surface splash
		Collider2D colTop = Physics2D.OverlapCircle (transform.position, 0.1f, topSeaLayerMask); 
		// Fires on every frame the player's centre overlaps the top-sea layer, not only on the
		// first.
		if (colTop != null)
		{
			SmallSplash (true);
		}
		#endregion

		#region rotation
		if (Mathf.Abs(torque) > 0)
		{
			// Adds torque/10 degrees per frame, so a torque of 30 turns 3 degrees each frame until
			// torque is cleared in the sea.
			rigidbody2D.MoveRotation (transform.eulerAngles.z + torque/10f);
		}
		#endregion

		if (inSea)
		{
			// Clears the spin and ground state so no leftover rotation or jump survives into
			// swimming.
			torque = 0;
			currentGround = null;
			onGround = false;
			rigidbody2D.angularVelocity = 0;
			rigidbody2D.gravityScale = 0;
			MovePlayer ();
			ProduceBubbles ();
		}
		else
		{
			rigidbody2D.gravityScale = 5;
			MovePlayerOnLand ();
		}
	}

	/// <summary>
	/// atBubble picks the spawn origin, the bubble point or the player; chunks appear 1.5 below it
	/// with ±0.2 x jitter, and since bigSplash stays false SeaChunk.Start randomises their velocity
	/// scaled by 0.05.
	/// </summary>
	void SmallSplash(bool atBubble)
	{
		for (int i = 0; i < 10; ++i)
		{
			GameObject obj = null;
			if (atBubble)
			{
				obj = (GameObject) Instantiate (seaChunk,new Vector2 (bubbleTransform.position.x + Random.Range(-0.2f,0.2f),bubbleTransform.position.y - 1.5f) ,Quaternion.identity);
			}
			else
			{
				obj = (GameObject) Instantiate (seaChunk,new Vector2 (transform.position.x + Random.Range(-0.2f,0.2f),transform.position.y - 1.5f) ,Quaternion.identity);
			}

			float rand = Random.Range (0.3f,0.7f);
			obj.GetComponent<SeaChunk>().velocityModifier = 0.05f;
			obj.transform.localScale = new Vector2 (rand,rand);
			Destroy (obj, 2f);
		}
	}

	void BigSplash()
	{
		AudioSource.PlayClipAtPoint (splashAudioClip, transform.position);

		for (int i = 0; i < 100; ++i)
		{
			GameObject obj = (GameObject) Instantiate (seaChunk,new Vector2 (transform.position.x + Random.Range(-1f,1f),transform.position.y - 1.5f) ,Quaternion.identity);
			float rand = Random.Range (0.5f, 1f);
			// Height grows toward the centre and with fall speed: an offset of 0.5, no jitter and
			// y velocity -14 give (1 - 0.5) * 14 / 7 = 1.0.
			obj.transform.localScale = new Vector2 (rand,(1f - Mathf.Abs(obj.transform.position.x - transform.position.x) + Random.Range(-0.3f,0.3f))*Mathf.Abs(rigidbody2D.velocity.y)/7f);
			obj.GetComponent<SeaChunk>().velocityModifier = 0.2f;
			obj.GetComponent<SeaChunk>().bigSplash = true;
			// Outward speed is 0.1 per unit of offset; bigSplash keeps SeaChunk.Start from
			// overwriting this velocity.
			obj.GetComponent<SeaChunk>().velocity = new Vector2 ((obj.transform.position.x - transform.position.x)*0.1f, 0.05f);
			Destroy (obj, 2f);
		}
		for (int i = 0; i < 50; ++i)
		{
			GameObject obj = (GameObject) Instantiate (seaChunk2,new Vector2 (transform.position.x + Random.Range(-0.5f,0.5f),transform.position.y + Random.Range(-0.5f,0.5f)) ,Quaternion.identity);
			float rand = Random.Range (0.03f, 0.06f);
			obj.GetComponent<SeaChunk>().velocityModifier = 0.28f;
			obj.transform.localScale = new Vector2 (rand,rand);
			Destroy (obj, 2f);
		}
	}

	void MovePlayerOnLand()
	{
		float h = Input.GetAxis ("Horizontal");

		rigidbody2D.AddForce (new Vector2 (h*speed*4, 0));
		// Force is added on every frame the key is held while onGround remains true, not just
		// once.
		if (Input.GetAxisRaw("Vertical") > 0 && onGround)
		{
			rigidbody2D.AddForce (new  Vector2 (0,leapFromGround));
		}
	}

	void MovePlayer()
	{
		float h = Input.GetAxis ("Horizontal");
		float v = Input.GetAxis ("Vertical");
		rigidbody2D.AddForce (new Vector2 (h*speed*4, v*speed*4));

		if (h != 0 || v != 0)
		{
			
			float angle = Mathf.Atan2(v, h) * Mathf.Rad2Deg;
			// Subtracting 90 turns the sprite's up axis toward the input: h=1, v=0 gives 0 - 90 =
			// -90, facing right.
			RotatePlayer (angle - 90);
		}
	}

	void ProduceBubbles()
	{
		// Integer Range(0,100) yields 0 to 99, so about 30% of frames try a bubble.
		if 	(Random.Range(0,100) < 30)
		{
			Vector2 randVect = new Vector2 (Random.Range (-0.5f, 0.5f), Random.Range(-0.5f,0.5f));
			Vector2 upVect = new Vector2 (0 , 1f);
			Vector2 bubbleVect = (Vector2)bubbleTransform.position + randVect + upVect;


			// The test point is raised by 1 and must lie inside the sea layer, so no bubble spawns
			// near the surface; the bubble itself is offset only by randVect.
			Collider2D seaCollider = Physics2D.OverlapCircle (bubbleVect, 0.1f, seaLayerMask); 

			if (seaCollider != null)
			{
				GameObject obj = (GameObject) Instantiate (bubbleObj,bubbleTransform.position ,Quaternion.identity);
				float rand = Random.Range (0.1f,0.5f);
				obj.transform.localScale = new Vector2 (rand,rand);
				obj.transform.Translate (randVect);
				Destroy (obj, Random.Range(0.5f,1f));
			}
		}
	}

	void RotatePlayer(float _directionAngle)
	{
		float directionSnap = Mathf.Round (_directionAngle);
		// Rounds the target to whole degrees and turns at most smoothSpeed degrees per call along
		// the shorter arc.
		directionAngle = Mathf.MoveTowardsAngle (directionAngle, directionSnap, smoothSpeed);
		rigidbody2D.MoveRotation(directionAngle);
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "Ground")
		{
			currentGround = col.gameObject;
			Debug.Log ("ON GROUND");
			onGround = true;
		}
	}
	void OnCollisionExit2D(Collision2D col)
	{

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Sea")
		{
			// Splash and heading resync happen only on the transition into the sea; a fall faster
			// than 3 downward gives the big splash.
			if (inSea == false)
			{
				anim.SetBool ("curled", false);
				if (rigidbody2D.velocity.y < -3f)
				{
					BigSplash();
				}

				directionAngle = transform.eulerAngles.z;
			}

			inSea = true;
			inAir = false;
		}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag == "Sea")
		{
			if (inSea)
			{
				// Leaving upward faster than 5 is a leap: the added force is (vx, vy * leapMod),
				// so vy 6 with leapMod 100 pushes 600 upward; a zero x velocity spins the same way
				// as moving right.
				if (rigidbody2D.velocity.y > 5f)
				{
					anim.SetBool ("curled", true);

					rigidbody2D.AddForce (new Vector2 (rigidbody2D.velocity.x, rigidbody2D.velocity.y * leapMod));

					if (rigidbody2D.velocity.x < 0)
					{
						torque = toTorque2;

					}
					else if (rigidbody2D.velocity.x > 0)
					{
						torque = -toTorque2;
					}
					else
					{
						torque = -toTorque2;
					}
					BigSplash();
				}
				else
				{
					SmallSplash(false);
				}
			}
			inSea = false;
			inAir = true;
		}
	}
}
