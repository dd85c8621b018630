// A plain stand-in for Unity's immediate GUI, written from this game's calls: what OnGUI draws, a
// text or a texture's name, is kept for the frame, and the host presses a button for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		// The text or texture name of the button that the host presses.
		public static string pressed;
		public static readonly List<string> drawn = new List<string>();
		internal static bool inArea;

		// All that an area draws goes on its one line.
		internal static void Draw(string what)
		{
			if (inArea)
			{
				drawn[drawn.Count - 1] = (drawn[drawn.Count - 1] + " " + what).Trim();
			}
			else
			{
				drawn.Add(what);
			}
		}

		internal static bool Pressed(string label)
		{
			Draw("[" + label + "]");
			return label == pressed;
		}

		public static void Label(Rect position, string text) => Draw(text);
		public static void Label(Rect position, Texture image) => Draw(image.name);
		public static void Box(Rect position, Texture image) => Draw(image.name);
		public static bool Button(Rect position, Texture image) => Pressed(image.name);
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect)
		{
			GUI.drawn.Add("");
			GUI.inArea = true;
		}

		public static void EndArea()
		{
			GUI.inArea = false;
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void Label(string text) => GUI.Draw(text);
		public static void Label(string text, GUIStyle style) => GUI.Draw(text);
		public static void Label(Texture image) => GUI.Draw(image.name);
		public static bool Button(string text, params GUILayoutOption[] options) => GUI.Pressed(text);
		public static GUILayoutOption MaxWidth(float width) => new GUILayoutOption();
		public static GUILayoutOption MaxHeight(float height) => new GUILayoutOption();
	}

	public class GUILayoutOption
	{
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}
}
