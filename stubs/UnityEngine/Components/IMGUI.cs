// Stand-in for the Unity engine (UnityEngine.GUI, GUILayout, GUILayoutOption, GUIStyle, GUIStyleState, GUIContent, GUIText, Font): not Unity's code, written for this project's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Font : Object
	{
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public bool richText = true;
		public Font font;
		public float fixedWidth;
		public float fixedHeight;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			if (other == null) return;
			name = other.name; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
			wordWrap = other.wordWrap; richText = other.richText; font = other.font; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active); focused = Copy(other.focused);
		}
		static GUIStyleState Copy(GUIStyleState s) { return s == null ? new GUIStyleState() : new GUIStyleState { textColor = s.textColor, background = s.background }; }

		public static GUIStyle none { get { return new GUIStyle(); } }
		public static implicit operator GUIStyle(string styleName) { return new GUIStyle { name = styleName }; }
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public string tooltip = "";
		public GUIContent() { }
		public GUIContent(string text) { this.text = text ?? ""; }
		public GUIContent(string text, Texture image) { this.text = text ?? ""; this.image = image; }
		public GUIContent(Texture image) { this.image = image; }
		public static GUIContent none { get { return new GUIContent(); } }
	}

	/// <summary>
	/// Immediate-mode GUI with no drawing. Host-side (not Unity's): <see cref="QueueClick"/> queues a click on the button with
	/// that label: the first GUI.Button or GUILayout.Button drawn with the label returns true, once; a click no button took
	/// by the end of the next frame's OnGUI is dropped into <see cref="UnhandledClicks"/>. <see cref="DrawnLabels"/> holds
	/// every button, label and box text drawn this frame; <see cref="ClickedLabels"/> every click handled.
	/// </summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static bool enabled = true;
		public static int depth;
		public static bool changed;

		public static readonly List<string> DrawnLabels = new List<string>();
		public static readonly List<string> ClickedLabels = new List<string>();
		public static readonly List<string> UnhandledClicks = new List<string>();
		static readonly List<string> queued = new List<string>();
		static readonly List<string> current = new List<string>();

		static GUI() { UnityHost.OnReset += Reset; }

		static void Reset()
		{
			matrix = Matrix4x4.identity; color = backgroundColor = contentColor = Color.white;
			enabled = true; depth = 0; changed = false;
			DrawnLabels.Clear(); ClickedLabels.Clear(); UnhandledClicks.Clear(); queued.Clear(); current.Clear();
		}

		/// <summary>Host-side: a click on the button labelled so, for the next OnGUI that draws it.</summary>
		public static void QueueClick(string label) { queued.Add(label); }

		/// <summary>Called by the host loop before the frame's OnGUI passes: clears DrawnLabels and makes the queued clicks current.</summary>
		internal static void BeginFrame()
		{
			DrawnLabels.Clear();
			UnhandledClicks.AddRange(current);
			current.Clear();
			current.AddRange(queued);
			queued.Clear();
			matrix = Matrix4x4.identity;
		}

		internal static bool Press(string label)
		{
			label = label ?? "";
			DrawnLabels.Add(label);
			if (!enabled) return false;
			if (current.Remove(label) || queued.Remove(label))
			{
				ClickedLabels.Add(label);
				changed = true;
				return true;
			}
			return false;
		}

		internal static void Draw(string text) { DrawnLabels.Add(text ?? ""); }

		public static bool Button(Rect position, string text) { return Press(text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Press(text); }
		public static bool Button(Rect position, GUIContent content) { return Press(content?.text); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Press(content?.text); }
		public static bool Button(Rect position, Texture image) { return Press(image != null ? image.name : ""); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(image != null ? image.name : ""); }

		public static void Label(Rect position, string text) { Draw(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw(text); }
		public static void Label(Rect position, GUIContent content) { Draw(content?.text); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Draw(content?.text); }
		public static void Label(Rect position, Texture image) { }

		public static void Box(Rect position, string text) { Draw(text); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw(text); }

		public static void DrawTexture(Rect position, Texture image) { }
	}

	public sealed class GUILayoutOption
	{
		internal readonly string kind;
		internal readonly float value;
		internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
		public static GUILayoutOption MinWidth(float w) { return new GUILayoutOption("MinWidth", w); }
		public static GUILayoutOption MinHeight(float h) { return new GUILayoutOption("MinHeight", h); }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("ExpandWidth", expand ? 1 : 0); }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("ExpandHeight", expand ? 1 : 0); }

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press(text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Press(text); }
		public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUI.Press(content?.text); }

		public static void Label(string text, params GUILayoutOption[] options) { GUI.Draw(text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Draw(text); }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Draw(text); }

		public static void BeginArea(Rect screenRect) { }
		public static void BeginArea(Rect screenRect, GUIStyle style) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
	}

	/// <summary>Legacy on-screen text (a Behaviour in Unity 5).</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
		public FontStyle fontStyle;
		public TextAnchor anchor;
		public TextAnchor alignment;
		public Font font;
		public Vector2 pixelOffset;
	}
}
