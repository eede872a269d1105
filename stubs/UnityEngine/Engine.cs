// Stands in for the Unity engine: the player loop. Scenes are registered as code that builds their
// objects; Step runs one frame (Start, Update and coroutines, OnGUI, then a requested scene load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		public static string SceneName = string.Empty;
		public static bool HasQuit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		static readonly List<IEnumerator> coroutines = new List<IEnumerator> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static string pendingScene;
		internal static int frames;

		public static void RegisterScene (string name, Action build) { scenes[name] = build; }

		// Puts the engine back as it is when the program starts (the tests run many games in one process).
		public static void Reset ()
		{
			foreach (GameObject go in objects) {
				Object.Destroy (go);
			}
			objects.Clear ();
			scripts.Clear ();
			coroutines.Clear ();
			pendingScene = null;
			SceneName = string.Empty;
			HasQuit = false;
			frames = 0;
			Screen.Reset ();
			Input.Reset ();
			PlayerPrefs.Reset ();
			Random.Reset ();
			GUI.Reset ();
		}

		// Destroys every object not kept by DontDestroyOnLoad, then builds the named scene.
		public static void LoadScene (string name)
		{
			Action build;
			if (!scenes.TryGetValue (name, out build)) {
				Debug.LogError ("scene " + name + " is not in the scene list");
				return;
			}
			foreach (GameObject go in objects) {
				if (!go.persistent) {
					Object.Destroy (go);
				}
			}
			Prune ();
			SceneName = name;
			Out.WriteLine ("scene " + name);
			build ();
		}

		// One frame of the player loop.
		public static void Step ()
		{
			if (HasQuit) {
				return;
			}
			frames++;
			Input.BeginFrame ();
			for (int i = 0; i < scripts.Count; i++) {
				MonoBehaviour s = scripts[i];
				if (!s.started && Live (s)) {
					s.started = true;
					object r = Send (s, "Start");
					if (r is IEnumerator) {
						coroutines.Add ((IEnumerator)r);
					}
				}
			}
			for (int i = 0; i < scripts.Count; i++) {
				if (scripts[i].started && Live (scripts[i])) {
					Send (scripts[i], "Update");
				}
			}
			foreach (IEnumerator co in coroutines.ToArray ()) {
				if (!co.MoveNext ()) {
					coroutines.Remove (co);
				}
			}
			// The GUI of the front (the lowest depth set last frame) first, so that a button in
			// front takes the click before one behind it, as Unity's events go.
			GUI.BeginFrame ();
			foreach (MonoBehaviour s in scripts.Where (s => s.started && Live (s) && Method (s, "OnGUI") != null).OrderBy (s => s.guiDepth).ToList ()) {
				GUI.BeginScript ();
				Send (s, "OnGUI");
				s.guiDepth = GUI.depth;
			}
			GUI.EndFrame (objects);
			Input.EndFrame ();
			Prune ();
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				LoadScene (name);
			}
		}

		// Application.Quit: OnApplicationQuit runs on every script, then the player stops.
		public static void Quit ()
		{
			if (HasQuit) {
				return;
			}
			foreach (MonoBehaviour s in scripts.ToArray ()) {
				if (!s.destroyed) {
					Send (s, "OnApplicationQuit");
				}
			}
			HasQuit = true;
		}

		internal static void Added (Component c)
		{
			MonoBehaviour s = c as MonoBehaviour;
			if (s != null) {
				scripts.Add (s);
				if (c.gameObject.activeSelf) {
					Send (s, "Awake");
				}
			}
		}

		static bool Live (MonoBehaviour s)
		{
			return !s.destroyed && s.enabled && s.gameObject.activeSelf;
		}

		static void Prune ()
		{
			objects.RemoveAll (go => go.destroyed);
			scripts.RemoveAll (s => s.destroyed);
		}

		static MethodInfo Method (MonoBehaviour s, string message)
		{
			for (Type t = s.GetType (); t != typeof (MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					return m;
				}
			}
			return null;
		}

		// Calls a script's message; as in Unity, an exception is logged and the frame goes on.
		static object Send (MonoBehaviour s, string message)
		{
			MethodInfo m = Method (s, message);
			if (m == null) {
				return null;
			}
			try {
				return m.Invoke (s, null);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				Debug.LogError (inner.GetType ().Name + " in " + s.GetType ().Name + "." + message + ": " + inner.Message + Where (inner));
				return null;
			}
		}

		static string Where (Exception e)
		{
			// The first frame in the game's own code.
			System.Diagnostics.StackFrame f = null;
			foreach (System.Diagnostics.StackFrame frame in new System.Diagnostics.StackTrace (e, true).GetFrames ()) {
				if (f == null && frame.GetMethod () != null && frame.GetMethod ().DeclaringType.Assembly != typeof (object).Assembly) {
					f = frame;
				}
			}
			if (f == null) {
				return string.Empty;
			}
			string line = f.GetFileLineNumber () > 0 ? ":" + f.GetFileLineNumber () : string.Empty;
			return " (at " + f.GetMethod ().DeclaringType.Name + "." + f.GetMethod ().Name + line + ")";
		}
	}
}
