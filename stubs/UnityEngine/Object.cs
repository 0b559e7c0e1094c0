// Stands in for Unity: objects, components and transforms, without the engine. Nothing is drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal Object Clone () { return (Object)MemberwiseClone (); }

		// Copies the object whole; Awake runs at once, Start before the copy's first Update.
		public static GameObject Instantiate (GameObject original)
		{
			// The copy keeps the original's name, where Unity's Instantiate appends "(Clone)", so
			// GameObject.Find by the prefab's name can match copies.
			GameObject copy = original.Copy ();
			foreach (MonoBehaviour b in Engine.Behaviours (copy, true)) Engine.Call (b, "Awake");
			return copy;
		}

		/// <summary>
		/// Only a GameObject is accepted, where Unity's Destroy takes any Object, a component
		/// included, and an optional delay.
		/// </summary>
		public static void Destroy (GameObject obj) { Engine.destroyed.Add (obj); }

		public static void DontDestroyOnLoad (GameObject target) { target.kept = true; }

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject o in Engine.objects) found.AddRange (o.components.FindAll (c => c is T).ConvertAll (c => (T)c));
			return found.ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.Find (c => c is T) as T;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name);
		}

		internal GameObject Copy ()
		{
			GameObject copy = (GameObject)Clone ();
			copy.kept = false;
			copy.components = components.ConvertAll (c => (Component)c.Clone ());
			foreach (Component c in copy.components) {
				c.gameObject = copy;
				if (c is MonoBehaviour b) b.started = false;
			}
			copy.transform = copy.GetComponent<Transform> ();
			copy.transform.parentT = null;
			copy.transform.children = new List<Transform> ();
			Engine.objects.Add (copy);
			foreach (Transform child in transform.children) {
				Transform c = child.gameObject.Copy ().transform;
				c.parentT = copy.transform;
				copy.transform.children.Add (c);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool enabled = true;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		internal Transform parentT;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + Vector3.Scale (parentT.lossyScale, localPosition); }
			set { localPosition = parentT == null ? value : Vector3.Divide (value - parentT.position, parentT.lossyScale); }
		}

		public Vector3 lossyScale {
			get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				if (parentT != null) parentT.children.Remove (this);
				parentT = value;
				if (value != null) value.children.Add (this);
				position = p;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }

		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }
	}
}
