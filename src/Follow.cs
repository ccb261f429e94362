/*
 * Keeps this object at the offset from followObj that it had in Awake, so it moves rigidly with
 * the target.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public GameObject followObj;
	public Vector3 offset;

	void Awake(){
		offset = new Vector3 (followObj.transform.position.x - transform.position.x, followObj.transform.position.y - transform.position.y, followObj.transform.position.z - transform.position.z);
	}

	// Update is called once per frame
	void Update () {
		transform.position = followObj.transform.position - offset;
	}
}
