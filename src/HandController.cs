/*
 * Each frame the hand moves to the player's hand point and turns to aim at the mouse in world
 * space. While the player is in the sea or on the ground, the hand and player sprites are flipped
 * by which side of the player's rotation the aim lies.
 */
using UnityEngine;

public class HandController : MonoBehaviour {

	float directionAngle;
	public Transform playerHandTransform;
	public GameObject player;
	public GameObject playerHead;
	float smoothSpeed = 10f;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		transform.position = playerHandTransform.position;
		Vector2 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		float angle = Mathf.Atan2 (mousePos.y - transform.position.y, mousePos.x - transform.position.x) * Mathf.Rad2Deg;

		// Subtracting 90 points the sprite's up axis, not its right axis, at the mouse.
		RotateTowards (angle - 90);

		if (player.GetComponent<PlayerController> ().inSea || player.GetComponent<PlayerController> ().onGround) {

			// A negative DeltaAngle means the aim is clockwise of the player's rotation, which
			// keeps normal scale; otherwise x is mirrored.
			if(Mathf.DeltaAngle(player.transform.eulerAngles.z, transform.eulerAngles.z) < 0){
				transform.localScale = new Vector2(1, 1);
			}else {
				transform.localScale = new Vector2(-1, 1);
			}
			if(player.transform.eulerAngles.z > 180){
				if(Mathf.DeltaAngle(player.transform.eulerAngles.z, transform.eulerAngles.z) < 0){
					player.transform.localScale = new Vector2(1, 1);
				}else {
					player.transform.localScale = new Vector2(-1, 1);
				}
			}
			else {
				if(Mathf.DeltaAngle(player.transform.eulerAngles.z, transform.eulerAngles.z) < 0){
					player.transform.localScale = new Vector2(1, 1);
				}else {
					player.transform.localScale = new Vector2(-1, 1);
				}
			}
		}
	}

	void RotateTowards (float targetAngle){
		// Rotates by the full signed shortest difference, so the hand snaps to the target angle in
		// one step.
		float angDiff = Mathf.DeltaAngle(transform.eulerAngles.z, targetAngle);
		transform.Rotate (new Vector3 (0, 0, angDiff));
	}
}
