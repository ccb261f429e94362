using UnityEngine;

public class WavyText : MonoBehaviour 
{
	public float wavy;

	// Use this for initialization
	void Start () 
	{
		wavy = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		wavy = wavy + Time.deltaTime  ;
		// Scale swings between 0.8 and 1.2: (sin/2 + 2.5)/2.5, with sin going from -1 to 1.
		float scale =  (Mathf.Sin (wavy*5f) / 2f + 2.5f )/2.5f;
		transform.localScale = new Vector2 (scale,scale);
	}
}
