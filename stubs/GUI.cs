// Plain stand-in for Unity 4's immediate-mode GUI (UnityEngine). Nothing is rendered: each draw is
// kept as a line (kind, rectangle in screen pixels, text, value or texture) for the host's `screen`,
// and a tap makes the first Button, RepeatButton or slider under it react, once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;

		public GUIStyle () { }

		public GUIStyle (GUIStyle other)
		{
			normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
			hover = new GUIStyleState { background = other.hover.background, textColor = other.hover.textColor };
			active = new GUIStyleState { background = other.active.background, textColor = other.active.textColor };
			fontSize = other.fontSize;
			fontStyle = other.fontStyle;
		}
	}

	public class GUISkin : Object
	{
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle (string styleName)
		{
			if (!styles.ContainsKey(styleName)) styles[styleName] = new GUIStyle();
			return styles[styleName];
		}
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		static List<Vector2> groups = new List<Vector2>();
		internal static Vector2? click;
		internal static List<string> draws = new List<string>();

		public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;

		/// <summary>Each behaviour's OnGUI starts with the default skin, matrix and colour.</summary>
		internal static void Reset ()
		{
			current = defaultSkin;
			matrix = Matrix4x4.identity;
			color = Color.white;
			groups.Clear();
		}

		static Rect OnScreen (Rect r)
		{
			foreach (Vector2 g in groups)
			{
				r.x += g.x;
				r.y += g.y;
			}
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		static Rect Draw (string kind, Rect position, string what)
		{
			Rect r = OnScreen(position);
			draws.Add((kind + " " + r + " " + what).TrimEnd());
			return r;
		}

		static string Content (string text, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(text)) return "\"" + text + "\"";
			return style != null && style.normal.background ? style.normal.background.name : "";
		}

		static bool Clicked (Rect r)
		{
			if (click == null || !r.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void Box (Rect position, string text) { Box(position, text, null); }
		public static void Box (Rect position, string text, GUIStyle style) { Draw("Box", position, Content(text, style)); }
		public static bool Button (Rect position, string text) { return Button(position, text, null); }
		public static bool Button (Rect position, string text, GUIStyle style) { return Clicked(Draw("Button", position, Content(text, style))); }
		/// <summary>
		/// Unity returns true on every frame the button is held down; this stub returns true only
		/// once per tap, on the frame of the click, as Button does.
		/// </summary>
		public static bool RepeatButton (Rect position, string text, GUIStyle style) { return Clicked(Draw("RepeatButton", position, Content(text, style))); }
		public static void Label (Rect position, string text) { Label(position, text, null); }
		/// <summary>
		/// The style is ignored here, so fontSize and colours set by callers never reach the
		/// recorded line, whereas Unity draws the label with it.
		/// </summary>
		public static void Label (Rect position, string text, GUIStyle style) { Draw("Label", position, "\"" + text + "\""); }
		public static void DrawTexture (Rect position, Texture image) { Draw("DrawTexture", position, image ? image.name : ""); }

		/// <summary>A tap on the slider takes the value at its x.</summary>
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			Rect r = OnScreen(position);
			if (click != null && r.Contains(click.Value))
				value = Mathf.Clamp(leftValue + (click.Value.x - r.x) / r.width * (rightValue - leftValue), leftValue, rightValue);
			Clicked(r);
			Draw("HorizontalSlider", position, value.ToString("0.###", CultureInfo.InvariantCulture));
			return value;
		}

		public static void BeginGroup (Rect position) { groups.Add(new Vector2(position.x, position.y)); }
		public static void EndGroup () { groups.RemoveAt(groups.Count - 1); }
	}
}
