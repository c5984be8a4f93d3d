// Stand-in for the engine's immediate-mode GUI. Nothing is drawn: each frame records the labels,
// buttons and text fields that OnGUI code calls (Engine.GuiItems); a button returns true in the frame
// the host presses it, and the focused text field takes what the host typed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle
	{
		Normal,
		Bold
	}

	public enum TextAnchor
	{
		UpperCenter
	}

	public enum EventType
	{
		Repaint,
		keyDown
	}

	public class Event
	{
		public EventType type;
		public KeyCode keyCode;

		public static Event current { get; internal set; } = new Event();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	public sealed class GUILayoutOption
	{
	}

	public class GUIUtility
	{
		// Not public in the engine either; the game reaches it by reflection.
		static string systemCopyBuffer { get; set; } = string.Empty;
	}

	public static class GUI
	{
		public static bool changed;
		public static bool enabled = true;

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			return Engine.GuiTextField("rect:" + position.x + "," + position.y, position, text, -1);
		}

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			return Engine.GuiTextField("rect:" + position.x + "," + position.y, position, text, maxLength);
		}
	}

	public static class GUILayout
	{
		static int layoutFields;

		internal static void BeginFrame()
		{
			layoutFields = 0;
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			Engine.GuiItems.Add("[label] " + text);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return Engine.GuiButton(text);
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			return Engine.GuiTextField("layout:" + layoutFields++, null, text, -1);
		}

		public static string TextArea(string text, params GUILayoutOption[] options)
		{
			Engine.GuiItems.Add("[area] " + text);
			return text;
		}

		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption ExpandHeight(bool expand)
		{
			return new GUILayoutOption();
		}
	}
}
