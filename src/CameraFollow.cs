/*
 * Moves the camera each frame toward a point above the player, pushed a quarter of the way toward
 * the whale. While whale view is on, the camera heads instead for a point near the whale and zooms
 * out. ShowWhale turns that view on at once and off after the given seconds, making the player
 * invincible on the shared GameManager for that span. CameraShake reads tempPlayerPos as its
 * resting point.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public GameObject player;
	public GameObject whale;
	public float distanceToCamera;
	public float distanceFromPlayerToWhale;
	public Vector3 tempPlayerPos;
	public bool showWhale;
	private GameManager gm;



	// Use this for initialization
	void Start () {
		gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}
	
	// Update is called once per frame
	void Update () {



		if (!showWhale) {
			tempPlayerPos = player.transform.position;
			tempPlayerPos.z = transform.position.z;

			distanceFromPlayerToWhale = whale.transform.position.x - player.transform.position.x;

			// Example: a whale 8 units right of the player shifts the target 2 units right, and
			// the next line raises it 1.5.
			tempPlayerPos.x += distanceFromPlayerToWhale * .25f;
			tempPlayerPos.y += 1.5f;

			transform.position = Vector3.Lerp (transform.position, tempPlayerPos, .1f);
		} else {
			tempPlayerPos.x = whale.transform.position.x;
			tempPlayerPos.y = whale.transform.position.y;
			tempPlayerPos.z = transform.position.z;
			tempPlayerPos.x -= 2;
			tempPlayerPos.y -= 1;
			transform.position = Vector3.Lerp(transform.position, tempPlayerPos, .07f);
		}

		if (showWhale) {
			// Orthographic size eases toward 10 in whale view and back to 6 otherwise, by a fixed
			// fraction each frame.
			GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 10, .05f);
		}
		else {
			GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 6, .1f);
		}


	}

	public void ShowWhale(float time){
		Debug.Log ("showWhale");
		Invoke ("turnShowWhaleOn", 0);
		Invoke ("turnShowWhaleOff", time);
	}

	private void turnShowWhaleOn(){
		showWhale = true;
		gm.playerInvincible = true;
	}

	private void turnShowWhaleOff(){
		showWhale = false;
		gm.playerInvincible = false;
	}
}
