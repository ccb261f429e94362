/*
 * On Start a homing missile finds the player and the GameManager by name. Each frame it turns
 * toward the player by at most smoothSpeed degrees and sets its velocity along its up axis at a
 * constant speed. After explodeTime seconds it explodes with the GameManager's effect and sound. A
 * player bullet hitting it destroys both, using the player's explosion effect.
 */
using UnityEngine;

public class HomingEnemyBullet : MonoBehaviour {

	public GameObject player;
	public float speed;
	private float directionAngle;
	private Rigidbody2D rb;
	public float smoothSpeed = 1f;
	public float explodeTime = 9f;
	public float lastExplodeTime;
	private GameManager gm;

	// Use this for initialization
	void Start () {
		gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		player = GameObject.Find ("Player");
		rb = GetComponent<Rigidbody2D>();
		directionAngle = transform.eulerAngles.z;
		lastExplodeTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		// If the player object is gone, the missile keeps its current heading.
		if (player) {
			float angleRad = Mathf.Atan2 (player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x);
			float angle = angleRad * Mathf.Rad2Deg;
			RotateTowards (angle - 90f);
		}

		if (Time.time > lastExplodeTime + explodeTime) {
			GameObject explosion = (GameObject)Instantiate(gm.explosionObj, transform.position, Quaternion.identity);
			AudioSource.PlayClipAtPoint(gm.explosionClip, transform.position);
			
			Destroy(explosion, 1f);
			Destroy(gameObject);
		}

		// Velocity is set again from the rotation every frame, so physics pushes do not last.
		rb.velocity = transform.up * speed;
	}

	private void RotateTowards (float targetAngle){
		directionAngle = Mathf.MoveTowardsAngle(directionAngle, targetAngle, smoothSpeed);
		rb.MoveRotation(directionAngle);
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "PlayerBullet") {
			GameObject explosion = (GameObject)Instantiate(player.GetComponent<PlayerHealthController>().explosionObj, transform.position, Quaternion.identity);
			
			Destroy(explosion, 1f);
			AudioSource.PlayClipAtPoint(gm.explosionClip, transform.position);
			Destroy(gameObject);
			Destroy (col.gameObject);
		}
	}
}
