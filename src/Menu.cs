using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	public Image buffDude;

	// Use this for initialization
	void Start () {

		if(Screen.fullScreen){
			Screen.fullScreen = false;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartGame(){
		GetComponent<Animator> ().Play ("MenuGo 1");
		// The 0.75 second delay lets the MenuGo 1 animation play before Main replaces the scene.
		Invoke ("ReallyStartGame", 0.75f);
	}

	private void ReallyStartGame(){
		Application.LoadLevel ("Main");
	}

}
