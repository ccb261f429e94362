/*
 * Scrolls the material's main texture sideways over time, drawn in the sea sprite's sorting layer,
 * and puts back the saved offset on disable.
 */
using UnityEngine;

public class Done_BGScroller : MonoBehaviour
{

	public float scrollSpeed;
	private Vector2 savedOffset;
	public GameObject sea;

	void Start ()
	{
		GetComponent<MeshRenderer>().sortingLayerID = sea.GetComponent<SpriteRenderer>().sortingLayerID;
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
	}

	void Update ()
	{
		// Repeat wraps x into the range 0 to 1, so the texture tiles endlessly.
		float x = Mathf.Repeat (Time.time * scrollSpeed, 1);

		Vector2 offset = new Vector2 (x, savedOffset.y);
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
	}

	void OnDisable ()
	{
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
}
