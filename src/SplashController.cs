/*
 * Spawns a splash on each frame the object crosses between outside the water and inside the sea or
 * sea-top layer, checked with small overlap circles at its position.
 */
using UnityEngine;

public class SplashController : MonoBehaviour 
{
	public GameObject seaChunk;
	public LayerMask seaLayerMask;
	public LayerMask topSeaLayerMask;
	public bool inSea;
	public Rigidbody2D rb;
	void Start () 
	{
		rb = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Collider2D col = Physics2D.OverlapCircle (transform.position, 0.1f, seaLayerMask); 
		Collider2D col2 = Physics2D.OverlapCircle (transform.position, 0.1f, topSeaLayerMask); 

		// inSea records last frame's result, so a splash fires once on entering and once on
		// leaving, not every frame.
		if (col != null || col2 != null)
		{
			if (inSea == false)
			{
				SmallSplash ();
			}
			inSea = true;
		}
		else
		{
			if (inSea == true)
			{
				SmallSplash();
			}
			inSea = false;
		}
	}

	void SmallSplash()
	{
		

		for (int i = 0; i < 20; ++i)
		{
			GameObject obj = (GameObject) Instantiate (seaChunk,new Vector2 (transform.position.x+ Random.Range(-0.5f,0.5f),transform.position.y + Random.Range(-0.5f,0.5f) - 1.5f) ,Quaternion.identity);
			float rand = Random.Range (0.5f, 1f);
			obj.transform.localScale = new Vector2 (Random.Range(0.5f, 1f),Random.Range(0.5f, 1f));
			obj.GetComponent<SeaChunk>().velocityModifier = 0.1f;
			obj.GetComponent<SeaChunk>().bigSplash = true;
			// Chunks fly outward at 0.1 per unit of their x offset, so one spawned 0.5 right moves
			// 0.05 right per step.
			obj.GetComponent<SeaChunk>().velocity = new Vector2 ((obj.transform.position.x - transform.position.x)*0.1f, 0.05f);
			Destroy (obj, 2f);
		}
	}
}
