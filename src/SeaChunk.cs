/*
 * Moves a splash particle in local space each physics step with constant downward pull and slight
 * horizontal slowing.
 */
using UnityEngine;

public class SeaChunk : MonoBehaviour 
{
	public Vector2 velocity;
	public bool bigSplash;
	public float velocityModifier = 1.0f;
	// Use this for initialization
	void Start () 
	{
		// Spawners that set bigSplash assign velocity before Start runs, so it is kept.
		if (bigSplash)
		{
		}
		else
		{
			velocity = new Vector2 (Random.Range(-0.2f,0.2f), Random.Range (0.5f, 0.8f)) * velocityModifier;
		}
	}
	
	void FixedUpdate () 
	{
		transform.Translate (velocity);
		velocity.y -= 0.01f;
		if (velocity.x > 0)
		{
			velocity.x -= 0.00005f* velocityModifier;
		}
		else 
		{
			velocity.x += 0.00005f* velocityModifier;
		}
	}
	
}
