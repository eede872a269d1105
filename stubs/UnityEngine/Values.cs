// Stands in for the Unity engine: its value types (Vector2, Vector3, Color, Rect, Resolution) and Mathf.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		internal static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		internal static string F (float v) { return v.ToString ("0.##", CultureInfo.InvariantCulture); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this (r, g, b, 1f) { }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color cyan { get { return new Color (0, 1, 1, 1); } }
		internal static Color clear { get { return new Color (0, 0, 0, 0); } }
		// As in Unity: colours are equal when they are close enough.
		public static bool operator == (Color p, Color q)
		{
			float dr = p.r - q.r, dg = p.g - q.g, db = p.b - q.b, da = p.a - q.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}
		public static bool operator != (Color p, Color q) { return !(p == q); }
		public override bool Equals (object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode () { return r.GetHashCode () ^ g.GetHashCode () ^ b.GetHashCode () ^ a.GetHashCode (); }
		public override string ToString () { return "RGBA(" + Vector2.F (r) + ", " + Vector2.F (g) + ", " + Vector2.F (b) + ", " + Vector2.F (a) + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		/// <summary>
		/// Unity's Rect.ToString names each field, as in (x:0.00, y:0.00, width:0.00, height:0.00);
		/// this stub prints only the four bare numbers.
		/// </summary>
		public override string ToString () { return "(" + Vector2.F (x) + "," + Vector2.F (y) + "," + Vector2.F (width) + "," + Vector2.F (height) + ")"; }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Mathf
	{
		public static float Clamp01 (float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}
}
