// Stand-in for Unity's value types (Vector2, Vector3, Quaternion, Color, ColorUtility, Rect, Mathf):
// only the members PastelGirl calls.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", x, y, z); }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public static class ColorUtility {
		// #RRGGBB, #RRGGBBAA
		public static bool TryParseHtmlString(string htmlString, out Color color) {
			color = new Color(0f, 0f, 0f, 1f);
			// Only these two forms parse here; Unity also accepts #RGB, #RGBA and color names such
			// as red, which give false in this stub.
			if(htmlString == null || htmlString[0] != '#' || (htmlString.Length != 7 && htmlString.Length != 9)
				|| !uint.TryParse(htmlString.Substring(1), NumberStyles.HexNumber, null, out uint uValue)) {
				return false;
			}
			if(htmlString.Length == 7) uValue = (uValue << 8) | 0xFF;
			color = new Color((uValue >> 24) / 255f, (uValue >> 16 & 0xFF) / 255f, (uValue >> 8 & 0xFF) / 255f, (uValue & 0xFF) / 255f);
			return true;
		}
	}

	public static class Mathf {
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
	}
}
