/*
 * Launches an enemy bullet on Start, either at a fixed velocity along its local down axis or by a
 * force whose x part is boosted fivefold. Bullets with slowInWater drop to a third of their speed
 * on entering the sea, and each destroys itself after 10 seconds.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

	public float speed = 10;
	public Rigidbody2D rb;
	public bool straightShot;
	public bool slowInWater;
	private bool inSea;
	private Vector2 tempVelocity;

	// Use this for initialization
	void Start () {
		Destroy (gameObject, 10);
		rb = GetComponent<Rigidbody2D> ();
		if (straightShot) {
			rb.velocity = (-transform.up * speed);
		} else {
			Vector2 velocityVec = transform.up * speed;
			velocityVec.x *= 5;
			rb.AddForce(velocityVec);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Sea" && slowInWater) {
			inSea = true;
			rb.velocity /= 3;
		}
	}
}
