/*
 * Breath depends on whether a small circle at breathePos touches the sea layer. In air, breath
 * refills by 10 per frame, with a deep-breath sound when coming up from zero. Under water it
 * drains by 3 per frame. Once breath is empty, the player loses one health every minusHealthTime
 * seconds with a camera shake, unless invincible.
 */
using UnityEngine;

public class PlayerBreatheController : MonoBehaviour {

	GameManager gm;
	public Transform breathePos;
	float lastMinusHealthTime;
	public float minusHealthTime = 1;
	public LayerMask seaLayer;

	

	// Use this for initialization
	void Start () 
	{
		gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!Physics2D.OverlapCircle(breathePos.position, 0.1f, seaLayer))
        {
			if(gm.playerBreath <= 0){
				AudioSource.PlayClipAtPoint(gm.deepBreatheAudioClip, transform.position);
			}
            gm.playerBreath += 10;
        }
        else 
        {
            if(gm.playerHealth > 0)
			{
				if (gm.playerBreath == 0)
				{
					if (Time.time > minusHealthTime + lastMinusHealthTime)
					{
						if (!gm.playerInvincible)
						{
						AudioSource.PlayClipAtPoint(gm.breatheAudioClip, transform.position);
							gm.playerHealth -= 1;
							Camera.main.GetComponent<CameraShake> ().Shake ();
						}
						lastMinusHealthTime = Time.time;
					}
				}
				else 
				{
						gm.playerBreath -= 3;
				}
			}
        }
    }
}
