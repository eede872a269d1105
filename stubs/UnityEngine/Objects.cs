// Stands in for the Unity engine: objects, components and the scripts' base class.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string name;
		internal bool destroyed;

		// As in Unity: a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool an = ReferenceEquals (a, null) || a.destroyed;
			bool bn = ReferenceEquals (b, null) || b.destroyed;
			if (an || bn) {
				return an && bn;
			}
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj)
		{
			if (obj == null) {
				return;
			}
			// Marks the object dead at once, so it compares equal to null straight away. Unity
			// delays the destruction until after the current Update loop.
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (!ReferenceEquals (go, null)) {
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null && obj is Component) {
				go = ((Component)obj).gameObject;
			}
			if (go != null) {
				go.persistent = true;
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool persistent;
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			Engine.Added (c);
			return c;
		}

		internal T GetComponent<T> () where T : class
		{
			foreach (Component c in components) {
				if (!c.destroyed && c is T) {
					return c as T;
				}
			}
			return null;
		}

		// Finds a live object by name; a path such as "/Root/Bg" is matched on its last part.
		public static GameObject Find (string name)
		{
			string last = name.Substring (name.LastIndexOf ('/') + 1);
			foreach (GameObject go in Engine.objects) {
				if (!go.destroyed && go.activeSelf && go.name == last) {
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
	}

	public class Behaviour : Component
	{
		internal bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal int guiDepth;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					// Neither the camera's enabled flag nor the object's activeSelf is checked
					// here, while Unity's Camera.main takes only an enabled camera.
					Camera c = go.destroyed || go.tag != "MainCamera" ? null : go.GetComponent<Camera> ();
					if (c != null) {
						return c;
					}
				}
				return null;
			}
		}
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		public Rect rect;
		public Vector2 pivot;
		public float pixelsPerUnit = 100f;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite ();
			s.rect = rect;
			s.pivot = pivot;
			s.pixelsPerUnit = pixelsPerUnit;
			s.name = texture == null ? string.Empty : texture.name;
			return s;
		}
	}
}
