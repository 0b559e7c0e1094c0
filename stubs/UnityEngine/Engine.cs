// Stands in for Unity's player loop: scene loads, frames, trigger contacts and deferred destroys.
// It is the stand-in's own entry, for example/ and the tests; Unity has no such class.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The builder of each scene, by name: it creates the scene's objects.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static int frameCount;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal static string activeScene;
		internal static string nextScene;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		public static void Log (string text)
		{
			Console.WriteLine ("[" + frameCount + "] " + text);
		}

		public static void LoadScene (string name)
		{
			Log ("scene " + name);
			objects.RemoveAll (o => !Root (o).kept);
			activeScene = name;
			int first = objects.Count;
			scenes[name] ();
			List<MonoBehaviour> created = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.GetRange (first, objects.Count - first)) created.AddRange (Behaviours (o));
			foreach (MonoBehaviour b in created) Call (b, "Awake");
			// Start runs here, during the load, for every script the builder made; Unity runs
			// Start just before a script's first Update.
			foreach (MonoBehaviour b in created) {
				b.started = true;
				Call (b, "Start");
			}
		}

		public static void Frame ()
		{
			frameCount++;
			foreach (GameObject o in objects.ToArray ()) {
				foreach (MonoBehaviour b in Behaviours (o)) {
					if (!b.enabled) continue;
					if (!b.started) {
						b.started = true;
						Call (b, "Start");
					}
					Call (b, "Update");
				}
			}

			List<BoxCollider2D> boxes = new List<BoxCollider2D> ();
			foreach (GameObject o in objects) boxes.AddRange (o.components.FindAll (c => c is BoxCollider2D).ConvertAll (c => (BoxCollider2D)c));
			Rect[] rects = boxes.ConvertAll (b => b.Box ()).ToArray ();
			// Every overlapping pair of boxes gets OnTriggerStay2D each frame, with no trigger
			// flag or Rigidbody2D, both of which Unity requires.
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (rects[i].Overlaps (rects[j])) {
						foreach (MonoBehaviour b in Behaviours (boxes[i].gameObject)) Call (b, "OnTriggerStay2D", boxes[j]);
						foreach (MonoBehaviour b in Behaviours (boxes[j].gameObject)) Call (b, "OnTriggerStay2D", boxes[i]);
					}
				}
			}

			foreach (GameObject o in destroyed) {
				Remove (o);
				if (o.transform.parentT != null) o.transform.parentT.children.Remove (o.transform);
			}
			destroyed.Clear ();

			if (nextScene != null) {
				string name = nextScene;
				nextScene = null;
				LoadScene (name);
			}
		}

		// Takes an object and its children out of the live ones.
		internal static void Remove (GameObject o)
		{
			objects.Remove (o);
			foreach (Transform child in o.transform.children) Remove (child.gameObject);
		}

		internal static List<MonoBehaviour> Behaviours (GameObject o, bool withChildren = false)
		{
			List<MonoBehaviour> found = o.components.FindAll (c => c is MonoBehaviour).ConvertAll (c => (MonoBehaviour)c);
			if (withChildren) foreach (Transform child in o.transform.children) found.AddRange (Behaviours (child.gameObject, true));
			return found;
		}

		static GameObject Root (GameObject o)
		{
			return o.transform.parentT == null ? o : Root (o.transform.parentT.gameObject);
		}

		// Calls a script's message as Unity does; an exception is printed and the frame goes on.
		internal static void Call (MonoBehaviour b, string message, params object[] args)
		{
			string key = b.GetType ().FullName + "." + message;
			if (!methods.TryGetValue (key, out MethodInfo m)) {
				m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Log (e.InnerException.ToString ());
			}
		}
	}
}
