// A plain stand-in for the Unity engine: camera, animator, sound and renderers. Nothing is drawn
// or heard; each keeps what it was told, where the host can read it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera cam = go.GetComponent<Camera> ();
					if (go.tag == "MainCamera" && go.activeInHierarchy && cam)
						return cam;
				}
				return null;
			}
		}

		/// <summary>Orthographic, around the camera's position, over Screen.width by Screen.height.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3 (centre.x + (position.x - Screen.width / 2f) * unit, centre.y + (position.y - Screen.height / 2f) * unit, centre.z + position.z);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public string lastPlayed;

		public void SetBool (string name, bool value) { bools[name] = value; }

		public bool GetBool (string name)
		{
			bool value;
			bools.TryGetValue (name, out value);
			return value;
		}

		public void Play (string stateName) { lastPlayed = stateName; }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>There is no sound device: what would play is noted.</summary>
	public class AudioSource : Behaviour
	{
		public static List<AudioClip> playedAtPoint = new List<AudioClip> ();
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { playedAtPoint.Add (clip); }
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector2 GetTextureOffset (string name)
		{
			Vector2 offset;
			offsets.TryGetValue (name, out offset);
			return offset;
		}

		public void SetTextureOffset (string name, Vector2 offset) { offsets[name] = offset; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		public int sortingLayerID;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}
}
