using UnityEngine;

public class Bubble : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Rises a fixed 0.01 units per physics step, so its speed follows the fixed timestep.
	/// </summary>
	void FixedUpdate(){
		transform.Translate (new Vector2 (0, .01f));
	}
}
