using UnityEngine;
using UnityEngine.UI;

public class End : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoToMainMenu(){
		// Removes the object named GameManager so it cannot carry into the Menu scene.
		Destroy(GameObject.Find ("GameManager"));
		Application.LoadLevel ("Menu");
	}
}
