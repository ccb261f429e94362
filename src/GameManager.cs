/*
 * Holds shared game state that other scripts read and change directly: whale and player health,
 * player breath, invincibility flags and audio clips. Each frame it clamps breath and draws the
 * three bars as current over maximum. It freezes time while a frame count set by Sleep runs down.
 * Once player health is gone it shows the death panel, where R reloads the level, and at zero
 * breath it shows the breathe prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public int whaleHealth = 500;
	public int maxWhaleHealth;
	public int playerHealth = 100;
	public Image playerHealthImage;
	public int playerBreath = 1000;
	public Image playerBreathImage;
	public Image whaleHealthImage;
	public int sleepInt;
	public int maxPlayerHealth;
	public int maxPlayerBreath;
	public GameObject explosionObj;
	public bool whaleInvincible;
	public bool playerInvincible;
	public CanvasGroup deadGroup;
	public Text breatheText;
	public AudioClip hurtAudioClip;
	public AudioClip breatheAudioClip;
	public AudioClip deepBreatheAudioClip;
	public AudioClip whaleHurtAudioClip;
	public AudioClip explosionClip;

	// Use this for initialization
	void Start () {
		// Maxima come from the starting values, so every bar begins full.
		maxWhaleHealth = whaleHealth;
		maxPlayerHealth = playerHealth;
		maxPlayerBreath = playerBreath;
	}
	
	// Update is called once per frame
	void Update () {
	
		playerBreath = Mathf.Clamp (playerBreath, 0, maxPlayerBreath);

		whaleHealthImage.GetComponent<Image> ().fillAmount = (float)whaleHealth / maxWhaleHealth;
		playerHealthImage.GetComponent<Image> ().fillAmount = (float)playerHealth / maxPlayerHealth;
		playerBreathImage.GetComponent<Image> ().fillAmount = (float)playerBreath / maxPlayerBreath;

		// Example: Sleep(3) sets timeScale to 0 for three Update calls, then back to 1.
		if (sleepInt > 0) {
			Time.timeScale = 0;
			sleepInt--;
		} else {
			Time.timeScale = 1;
		}

		if (playerHealth <= 0) {
			deadGroup.gameObject.SetActive(true);
			whaleInvincible = true;
			if(Input.GetKeyDown(KeyCode.R)){
				Application.LoadLevel(Application.loadedLevel);
			}
		}

		if (playerBreath <= 0) {
			breatheText.enabled = true;
		} else {
			breatheText.enabled = false;
		}
	}

	void FixedUpdate(){

	}

	public void Sleep(int framesToSleep){
		sleepInt = framesToSleep;
	}
}
