// Stand-in for the Unity engine: GUI and GUILayout record what each OnGUI draws in the frame, in
// order (labels, buttons, text fields, textures by name, with the rect where one is given, and each
// scroll view's position), for the host to read. Layout groups nest and return what they are given;
// nothing is laid out or drawn.
using System.Collections.Generic;

namespace UnityEngine {

	public class Font : Object {
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class RectOffset {
		public int top, bottom;
	}

	public class GUIStyle {
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset margin = new RectOffset();
	}

	public class GUILayoutOption {
	}

	public enum ScaleMode { ScaleToFit }

	public class GUI {
		static List<string> disegno = new List<string>();

		// stand-in only: what the last frame's OnGUI drew, a line each
		public static List<string> drawn = new List<string>();

		internal static void Begin () {
			disegno = new List<string>();
			GUILayout.cliccato = GUILayout.click;
			GUILayout.click = null;
		}

		internal static void End () {
			drawn = disegno;
			GUILayout.cliccato = null;
		}

		internal static void Record (string kind, string text) {
			disegno.Add(kind + " " + text);
		}

		static void Record (string kind, string text, Rect r) {
			disegno.Add(kind + " " + text + " at " + System.Math.Round(r.x) + "," + System.Math.Round(r.y));
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Record("label", text, position);
		}

		public static string TextField (Rect position, string text) {
			Record("field", text, position);
			return text;
		}

		public static void DrawTexture (Rect position, Texture image) {
			Record("texture", image == null ? "" : image.name, position);
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			DrawTexture(position, image);
		}
	}

	public class GUILayout {
		internal static string click, cliccato;

		// stand-in only: the button with this text is clicked in the next frame
		public static void Click (string text) {
			click = text;
		}

		public static bool Button (string text, GUIStyle style) {
			GUI.Record("button", text);
			return text == cliccato;
		}

		public static void Label (string text, GUIStyle style) {
			GUI.Record("label", text);
		}

		public static void BeginArea (Rect screenRect) {
		}

		public static void EndArea () {
		}

		public static void BeginVertical (params GUILayoutOption[] options) {
		}

		public static void EndVertical () {
		}

		public static void BeginHorizontal (params GUILayoutOption[] options) {
		}

		public static void EndHorizontal () {
		}

		public static Vector2 BeginScrollView (Vector2 scrollPosition, params GUILayoutOption[] options) {
			GUI.Record("scroll", System.Math.Round(scrollPosition.x) + "," + System.Math.Round(scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView () {
		}

		public static GUILayoutOption Width (float width) {
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height (float height) {
			return new GUILayoutOption();
		}
	}
}
