// Plain stand-in for the Unity engine's immediate GUI: nothing is rendered; what was drawn in the
// last frame is kept for the example to show.
using System.Collections.Generic;

namespace UnityEngine {

	public static class GUI {
		public static readonly GUISkin skin = new GUISkin();

		// The labels' text and the textures' names, with where they were drawn.
		public static readonly List<(Rect rect, string content)> drawn = new List<(Rect, string)>();

		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add((position, text));
		}

		public static void DrawTexture(Rect position, Texture image) {
			drawn.Add((position, image.name));
		}
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public Font font;

		public GUIStyle() {
		}

		public GUIStyle(GUIStyle other) {
			alignment = other.alignment;
			fontSize = other.fontSize;
			normal.textColor = other.normal.textColor;
			font = other.font;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() {
			return string.Format("({0:F1}, {1:F1}, {2:F1}x{3:F1})", x, y, width, height);
		}
	}

	public class Font : Object {
	}

	public class Texture : Object {
	}
}
