// A plain stand-in for the Unity engine: simple 2D physics with axis-aligned boxes and no
// collision response.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float drag;
		public float gravityScale = 1;
		public bool freezeRotation;
		public float angularVelocity;

		public void AddForce (Vector2 force) { velocity += force / mass * Engine.frameTime; }
		public void MoveRotation (float angle) { transform.rotation = Quaternion.Euler (0, 0, angle); }
	}

	public abstract class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 offset;

		public abstract Bounds bounds { get; }
	}

	/// <summary>An axis-aligned box at its object's position; rotation and scale are ignored.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);

		public override Bounds bounds { get { return new Bounds (transform.position + (Vector3)offset, size); } }
	}

	public class Collision2D
	{
		public Collider2D collider;

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		static List<T> Active<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in Engine.objects) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is T)
							found.Add ((T)c);
					}
				}
			}
			return found;
		}

		/// <summary>An active collider on a layer in layerMask within radius of point, else null.</summary>
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D col in Active<Collider2D> ()) {
				Bounds b = col.bounds;
				float dx = point.x - Mathf.Clamp (point.x, b.min.x, b.max.x);
				float dy = point.y - Mathf.Clamp (point.y, b.min.y, b.max.y);
				if ((layerMask >> col.gameObject.layer & 1) != 0 && dx * dx + dy * dy <= radius * radius)
					return col;
			}
			return null;
		}

		/// <summary>
		/// Moves each body by gravity, drag and velocity, then sends the enter and exit messages of
		/// the pairs of colliders that started or stopped overlapping.
		/// </summary>
		internal static void Step ()
		{
			float dt = Engine.frameTime;
			foreach (Rigidbody2D rb in Active<Rigidbody2D> ()) {
				rb.velocity += new Vector2 (0, -9.81f) * rb.gravityScale * dt;
				rb.velocity *= Mathf.Clamp (1 - rb.drag * dt, 0, 1);
				rb.transform.position += (Vector3)(rb.velocity * dt);
			}
			List<Collider2D> cols = Active<Collider2D> ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					Collider2D a = cols[i], b = cols[j];
					bool moving = a.GetComponent<Rigidbody2D> () || b.GetComponent<Rigidbody2D> ();
					if (moving && Overlap (a.bounds, b.bounds)) {
						if (!touching.Remove ((a, b)) && !touching.Remove ((b, a)))
							Contact (a, b, "Enter");
						now.Add ((a, b));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in touching)
				Contact (a, b, "Exit");
			touching = now;
		}

		static bool Overlap (Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}

		static void Contact (Collider2D a, Collider2D b, string phase)
		{
			if (a.isTrigger || b.isTrigger) {
				Engine.SendTo (a.gameObject, "OnTrigger" + phase + "2D", b);
				Engine.SendTo (b.gameObject, "OnTrigger" + phase + "2D", a);
			} else {
				Engine.SendTo (a.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = b });
				Engine.SendTo (b.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = a });
			}
		}
	}
}
