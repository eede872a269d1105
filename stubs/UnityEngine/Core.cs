// Stands in for the Unity engine: Screen, Application, PlayerPrefs, Time, Debug, Random, Resources.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
		// The monitor.
		public static Resolution currentResolution = new Resolution { width = 1920, height = 1200 };

		public static void SetResolution (int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}

		internal static void Reset () { SetResolution (1280, 720, false); }
	}

	public static class Application
	{
		public static string dataPath = string.Empty;

		public static void LoadLevel (string name) { Engine.pendingScene = name; }

		public static void Quit () { Engine.Quit (); }

		// A renderer is not rebuilt: the shot is a blank PNG of the screen's size.
		public static void CaptureScreenshot (string filename)
		{
			Png.WriteBlank (filename, Screen.width, Screen.height, "screenshot");
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		internal static void Reset () { prefs.Clear (); }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key) { object v; return prefs.TryGetValue (key, out v) && v is string ? (string)v : string.Empty; }
		public static int GetInt (string key) { object v; return prefs.TryGetValue (key, out v) && v is int ? (int)v : 0; }
	}

	// A simulated clock: every frame lasts 1/30 s, so runs repeat exactly.
	public static class Time
	{
		public static float deltaTime { get { return 1f / 30f; } }
		public static float realtimeSinceStartup { get { return Engine.frames / 30f; } }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Out.WriteLine (message); }
		public static void LogError (object message) { Engine.Out.WriteLine ("error: " + message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random (1);

		internal static void Reset () { random = new System.Random (1); }
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Resources
	{
		// Nothing to free.
		public static void UnloadUnusedAssets () { }
	}
}
