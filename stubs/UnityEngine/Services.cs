// A plain stand-in for the Unity engine API, written from this game's calls: time, screen, input,
// application, log and saved settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		// The frame's time, scaled: a time scale of 0 stops the game's clocks.
		public static float deltaTime => Engine.frameTime * timeScale;
	}

	// A fixed portrait screen.
	public static class Screen
	{
		public static int width => 640;
		public static int height => 960;
		public static ScreenOrientation orientation => ScreenOrientation.Portrait;
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

	public enum KeyCode { Escape }

	public enum ForceMode { Impulse }

	public enum TextAnchor { UpperLeft, UpperRight, LowerRight }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
		public float deltaTime;
	}

	// What the host puts here holds for one frame.
	public static class Input
	{
		// A key that went down and up in this frame.
		public static KeyCode? key;
		public static bool mouseUp;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(KeyCode k) => key == k;
		public static bool GetKeyUp(KeyCode k) => key == k;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

		internal static void Clear()
		{
			key = null;
			mouseUp = false;
			touches = new Touch[0];
		}
	}

	public static class Application
	{
		// The scene is replaced at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.next = name;
		}

		public static void Quit()
		{
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}
}
