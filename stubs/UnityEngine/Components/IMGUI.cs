// Stand-in for the Unity engine (UnityEngine.GUI, GUILayout, GUILayoutOption, GUIStyle, GUIText): not Unity's code, written for this project's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle { }

	/// <summary>
	/// Immediate-mode GUI with no drawing. Host-side (not Unity's): <see cref="QueueClick"/> queues a click on the button with
	/// that label: the first GUI.Button or GUILayout.Button drawn with the label returns true, once; a click no button took
	/// by the end of the next frame's OnGUI is dropped into <see cref="UnhandledClicks"/>.
	/// </summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool enabled = true;

		public static readonly List<string> UnhandledClicks = new List<string>();
		static readonly List<string> queued = new List<string>();
		static readonly List<string> current = new List<string>();

		static GUI() { UnityHost.OnReset += Reset; }

		static void Reset()
		{
			matrix = Matrix4x4.identity;
			enabled = true;
			UnhandledClicks.Clear(); queued.Clear(); current.Clear();
		}

		/// <summary>Host-side: a click on the button labelled so, for the next OnGUI that draws it.</summary>
		public static void QueueClick(string label) { queued.Add(label); }

		/// <summary>Called by the host loop before the frame's OnGUI passes: makes the queued clicks current.</summary>
		internal static void BeginFrame()
		{
			UnhandledClicks.AddRange(current);
			current.Clear();
			current.AddRange(queued);
			queued.Clear();
			matrix = Matrix4x4.identity;
		}

		internal static bool Press(string label)
		{
			label = label ?? "";
			if (!enabled) return false;
			return current.Remove(label) || queued.Remove(label);
		}

		public static bool Button(Rect position, string text, GUIStyle style) { return Press(text); }
	}

	public sealed class GUILayoutOption
	{
		internal GUILayoutOption() { }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press(text); }
	}

	/// <summary>Legacy on-screen text (a Behaviour in Unity 5).</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
