// A plain stand-in for the Unity engine: objects, components, behaviours and transforms.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>False for null and for an object that has been destroyed.</summary>
		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>An active copy of a GameObject with copies of its components.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform))
					copy.Attach ((Component)c.MemberwiseClone ());
			}
			return copy;
		}

		/// <summary>Takes effect at the end of the frame, or t seconds of game time later.</summary>
		public static void Destroy (Object obj, float t = 0)
		{
			if (obj)
				Engine.destroys.Add (new Engine.Timed { time = Time.now + t, target = obj });
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.transform.root.gameObject.kept = true;
		}

		internal virtual void DestroyNow () { destroyed = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool active = true;
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { active = value; }

		internal T Attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			if (component is Behaviour)
				Engine.starting.Add (component as Behaviour);
			return component;
		}

		public T AddComponent<T> () where T : Component, new() { return Attach (new T ()); }

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>The components of this object and its active children, depth first.</summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (Component c in components) {
				if (c is T)
					found.Add ((T)c);
			}
			foreach (Transform child in transform.children) {
				if (child.gameObject.active)
					found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			}
			return found.ToArray ();
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		internal override void DestroyNow ()
		{
			base.DestroyNow ();
			Engine.objects.Remove (this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.DestroyNow ();
			if (transform.parent != null)
				transform.parent.children.Remove (transform);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }

		/// <summary>Destroying a component removes only it from its object.</summary>
		internal override void DestroyNow ()
		{
			base.DestroyNow ();
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool started;

		/// <summary>Turning it off sends OnDisable.</summary>
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled && !value)
					Engine.Send (this, "OnDisable");
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method of that name after delay seconds of game time.</summary>
		public void Invoke (string methodName, float delay)
		{
			Engine.invokes.Add (new Engine.Timed { time = Time.now + delay, target = this, method = methodName });
		}
	}

	/// <summary>
	/// A child keeps its local offset from its parent, turned by the parent's rotation; scale is
	/// not passed on.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = keep;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Euler (0, 0, -parentTransform.eulerAngles.z) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : Quaternion.Euler (0, 0, parentTransform.eulerAngles.z + localRotation.eulerAngles.z); }
			set { localRotation = parentTransform == null ? value : Quaternion.Euler (0, 0, value.eulerAngles.z - parentTransform.eulerAngles.z); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Moves by translation in the transform's own turned frame.</summary>
		public void Translate (Vector3 translation) { position = position + rotation * translation; }

		public void Rotate (Vector3 eulers) { localRotation = Quaternion.Euler (0, 0, localRotation.eulerAngles.z + eulers.z); }
	}
}
