// Stands in for the Unity engine: input, fed by the player's commands. Keys and mouse buttons are
// held or not; a key is "down" in the frame it becomes held and "up" in the frame it is let go.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return, Escape, Space, A, C, H, K, L, S, X,
		UpArrow, DownArrow, RightArrow, LeftArrow, F1, F2,
		RightShift, LeftShift, RightControl, LeftControl, Mouse0, Mouse1
	}

	public static class Input
	{
		// What the player holds now, what was held in the last frame, and what this frame sees.
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> before = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> now = new HashSet<KeyCode> ();
		static float wheel, frameWheel;
		// The mouse in GUI coordinates: pixels from the top left of the screen.
		public static Vector2 guiMouse;

		public static void Hold (KeyCode key) { held.Add (key); }
		public static void Release (KeyCode key) { held.Remove (key); }
		public static void Wheel (float steps) { wheel = steps; }

		internal static void Reset ()
		{
			held.Clear ();
			before.Clear ();
			now.Clear ();
			wheel = frameWheel = 0;
			guiMouse = Vector2.zero;
		}

		internal static void BeginFrame ()
		{
			now.Clear ();
			now.UnionWith (held);
			frameWheel = wheel;
			wheel = 0;
		}

		internal static void EndFrame ()
		{
			before.Clear ();
			before.UnionWith (now);
		}

		public static Vector3 mousePosition {
			get { return new Vector3 (guiMouse.x, Screen.height - guiMouse.y, 0); }
		}

		public static bool GetKey (KeyCode key) { return now.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return now.Contains (key) && !before.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return !now.Contains (key) && before.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return GetKeyDown (KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp (int button) { return GetKeyUp (KeyCode.Mouse0 + button); }

		public static bool anyKeyDown {
			get {
				foreach (KeyCode k in now) {
					if (!before.Contains (k)) {
						return true;
					}
				}
				return false;
			}
		}

		public static float GetAxis (string axis)
		{
			return axis == "Mouse ScrollWheel" ? frameWheel : 0f;
		}

		public static bool GetButtonDown (string button)
		{
			return button == "Fire1" ? GetMouseButtonDown (0) : button == "Fire2" && GetMouseButtonDown (1);
		}
	}
}
