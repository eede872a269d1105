// Stands in for the Unity engine: immediate-mode GUI. Nothing is rendered: each frame's drawing is
// recorded as a display list that the player's `screen` command prints, back to front.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter }

	public enum EventType { Repaint }

	public class Event
	{
		public EventType type = EventType.Repaint;
		/// <summary>
		/// Here the current event is always one Repaint event. Unity replaces it for each layout,
		/// mouse and key event and calls OnGUI once for each.
		/// </summary>
		public static Event current = new Event ();
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public int fontSize;
		public bool richText;
		public bool wordWrap;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUISkin
	{
	}

	public class GUIContent
	{
		internal string text = string.Empty;
		internal Texture image;
		internal string tooltip = string.Empty;
		public GUIContent (string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public GUIContent (Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }
	}

	public static class GUI
	{
		class Drawn
		{
			public int depth, order;
			public string kind, what, tooltip;
			public Rect rect;
			public Color color;
		}

		public static int depth;
		public static string tooltip = string.Empty;
		public static Color color = Color.white;
		static Vector2 offset;
		static bool clickUsed;
		// The button that the left button went down on (Unity's hot control).
		static Rect? pressed;
		static readonly Stack<Vector2> offsets = new Stack<Vector2> ();
		static List<Drawn> drawing = new List<Drawn> ();
		static List<string> last = new List<string> ();

		internal static void Reset ()
		{
			drawing.Clear ();
			last.Clear ();
		}

		internal static void BeginFrame ()
		{
			drawing = new List<Drawn> ();
			clickUsed = false;
			if (Input.GetMouseButtonDown (0)) {
				pressed = null;
			}
		}

		internal static void BeginScript ()
		{
			depth = 0;
			tooltip = string.Empty;
			color = Color.white;
			offset = Vector2.zero;
			offsets.Clear ();
		}

		// Sprites are drawn by the camera behind the GUI; then the GUI, the highest depth first.
		internal static void EndFrame (List<GameObject> objects)
		{
			List<string> lines = new List<string> ();
			foreach (GameObject go in objects) {
				foreach (SpriteRenderer sr in go.components.OfType<SpriteRenderer> ()) {
					if (!go.destroyed && go.activeSelf && sr.enabled && sr.sprite != null) {
						lines.Add (Line ("-", "sprite", SpriteRect (sr), sr.sprite.name, string.Empty, sr.color));
					}
				}
			}
			foreach (Drawn d in drawing.OrderByDescending (d => d.depth).ThenBy (d => d.order)) {
				lines.Add (Line (d.depth.ToString (), d.kind, d.rect, d.what, d.tooltip, d.color));
			}
			last = lines;
		}

		// The last frame's display list, one line a drawing, back to front.
		public static List<string> Listing () { return last; }

		static Rect SpriteRect (SpriteRenderer sr)
		{
			Camera cam = Camera.main;
			float scale = cam == null ? 1f : Screen.height / (2f * cam.orthographicSize) / sr.sprite.pixelsPerUnit;
			Vector3 p = sr.transform.localPosition;
			float w = sr.sprite.rect.width, h = sr.sprite.rect.height;
			float left = p.x * sr.sprite.pixelsPerUnit - sr.sprite.pivot.x * w;
			float top = p.y * sr.sprite.pixelsPerUnit + (1 - sr.sprite.pivot.y) * h;
			return new Rect (Screen.width / 2f + left * scale, Screen.height / 2f - top * scale, w * scale, h * scale);
		}

		static string Line (string depth, string kind, Rect r, string what, string tip, Color c)
		{
			string s = depth + " " + kind + " " + r + " " + what;
			if (!string.IsNullOrEmpty (tip)) {
				s += " tooltip=" + tip;
			}
			if (c != Color.white) {
				s += " color=" + c;
			}
			return s;
		}

		static Rect Place (Rect r) { return new Rect (r.x + offset.x, r.y + offset.y, r.width, r.height); }

		static void Record (string kind, Rect r, string what, string tip)
		{
			drawing.Add (new Drawn { depth = depth, order = drawing.Count, kind = kind, rect = Place (r), what = what, tooltip = tip, color = color });
		}

		static string Name (Texture t) { return t == null ? string.Empty : t.name; }

		static string Text (string s) { return "\"" + (s ?? string.Empty).Replace ("\n", "\\n") + "\""; }

		// A control under the mouse shows its tooltip.
		static bool Under (Rect r, string tip)
		{
			bool inside = Place (r).Contains (Input.guiMouse);
			if (inside && !string.IsNullOrEmpty (tip)) {
				tooltip = tip;
			}
			return inside;
		}

		public static void DrawTexture (Rect position, Texture image) { Record ("texture", position, Name (image), null); }

		/// <summary>
		/// The style is ignored here; Unity lays the text out by its font size, wrapping and
		/// alignment.
		/// </summary>
		public static void Label (Rect position, string text, GUIStyle style) { Record ("label", position, Text (text), null); }
		public static void Label (Rect position, Texture image, GUIStyle style) { Record ("label", position, Name (image), null); }

		public static bool Button (Rect position, string text, GUIStyle style) { return Button (position, new GUIContent (text, string.Empty), style); }
		public static bool Button (Rect position, GUIContent content, GUIStyle style)
		{
			bool inside = Under (position, content.tooltip);
			// A text button shows its style's colour (hover and keyboard selection change it).
			string colour = content.image == null && style != null ? " " + style.normal.textColor : string.Empty;
			// Only the style's text colour reaches the listing; Unity draws the button with the
			// whole style.
			Record ("button", position, content.image != null ? Name (content.image) : Text (content.text) + colour, content.tooltip);
			// The first button under the press takes it; it fires when the button is let go over it.
			if (inside && Input.GetMouseButtonDown (0) && !clickUsed) {
				pressed = Place (position);
				clickUsed = true;
			}
			bool fired = inside && Input.GetMouseButtonUp (0) && !clickUsed && pressed.Equals (Place (position));
			clickUsed |= fired;
			return fired;
		}

		// Offsets what is drawn inside by the view's place less the scroll position; nothing is clipped.
		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Mathf.Clamp (scrollPosition.x, 0, Math.Max (0, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp (scrollPosition.y, 0, Math.Max (0, viewRect.height - position.height));
			offsets.Push (offset);
			offset = new Vector2 (offset.x + position.x - scrollPosition.x, offset.y + position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView ()
		{
			offset = offsets.Count > 0 ? offsets.Pop () : Vector2.zero;
		}

		internal static void DrawGraphics (Rect position, Texture image) { Record ("graphics", position, Name (image), null); }
	}

	public static class Graphics
	{
		public static void DrawTexture (Rect screenRect, Texture texture) { GUI.DrawGraphics (screenRect, texture); }
		public static void DrawTexture (Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
		{
			// sourceRect and the four borders are ignored here, so the whole texture is listed.
			// Unity draws only the source part of the texture and keeps the borders unscaled.
			GUI.DrawGraphics (screenRect, texture);
		}
	}
}
