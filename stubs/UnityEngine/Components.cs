// Stands in for Unity's sprites, colliders, sound, input, camera, resources and application.
// It draws and sounds nothing: sounds and opened addresses are printed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color (1f, 1f, 1f, 1f);
		public bool flipX;
		public int sortingOrder;
		public Vector2 size;
	}

	public class Collider2D : Component { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2 (1f, 1f);

		// The box in the world: position + offset x scale, size x scale.
		internal Rect Box ()
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale (offset, s);
			return new Rect { x = c.x, y = c.y, w = System.Math.Abs (size.x * s.x), h = System.Math.Abs (size.y * s.y) };
		}
	}

	// A box by its centre and its size.
	internal struct Rect
	{
		public float x, y, w, h;

		public bool Overlaps (Rect o) { return System.Math.Abs (x - o.x) * 2f < w + o.w && System.Math.Abs (y - o.y) * 2f < h + o.h; }

		public bool Contains (Vector2 p) { return System.Math.Abs (p.x - x) * 2f <= w && System.Math.Abs (p.y - y) * 2f <= h; }
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint (Vector2 point, int layerMask = -1)
		{
			foreach (GameObject o in Engine.objects) {
				BoxCollider2D box = o.GetComponent<BoxCollider2D> ();
				if (box != null && (layerMask & (1 << o.layer)) != 0 && box.Box ().Contains (point)) return box;
			}
			return null;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Engine.Log ("sound " + clip.name + " volume " + volume);
		}

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Engine.Log ("sound " + clip.name + " volume " + volumeScale);
		}
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// Set from outside for each frame.
	public static class Input
	{
		public static bool touchSupported;
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static int touchCount { get { return touches.Length; } }

		public static float GetAxisRaw (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0f; }

		public static bool GetButton (string buttonName) { return GetAxisRaw (buttonName) != 0f; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseButtonDown; }
	}

	// 100 screen pixels a world unit, around the centre of a 640 x 360 screen.
	public class Camera
	{
		public static Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 p) { return new Vector3 ((p.x - 320f) / 100f, (p.y - 180f) / 100f, p.z); }

		public Vector3 WorldToScreenPoint (Vector3 p) { return new Vector3 (p.x * 100f + 320f, p.y * 100f + 180f, p.z); }
	}

	// Holds what the scene code registers: prefabs, which are templates and never live, and art.
	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static void Add (string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject prefab) Engine.Remove (prefab);
		}

		public static Object Load (string path) { return assets.TryGetValue (path, out Object asset) ? asset : null; }

		public static T[] LoadAll<T> (string path) where T : Object
		{
			string folder = path.TrimEnd ('/') + "/";
			List<T> found = new List<T> ();
			foreach (KeyValuePair<string, Object> a in assets) if (a.Key.StartsWith (folder) && a.Value is T t) found.Add (t);
			return found.ToArray ();
		}
	}

	public static class Application
	{
		public static void OpenURL (string url) { Engine.Log ("open " + url); }

		public static void LoadLevel (string name) { Engine.nextScene = name; }
	}
}
