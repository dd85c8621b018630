// The host's part for the game's scripts: it loads the main menu, then reads one command a line and
// runs the engine's frames, 60 to a second of game time, until "quit" or the end of the input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		// LoadLevel only names the scene, and a frame builds it at its end, so one frame must run
		// before any command can find the menu's objects.
		Engine.Frame();
		string line;
		// Stops on a line reading quit, at the end of the input, or once a frame has set
		// Engine.quit, as Application.Quit does.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Run(line.Trim());
		}
	}

	static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// With no space IndexOf gives -1, so rest is the whole line; otherwise rest keeps its
		// spaces, so "hit Post L" names the object "Post L".
		string rest = line.Substring(line.IndexOf(' ') + 1);
		GameObject named = Find(rest), ball = Find("Ball");
		// The last three words are x, y and z and the words between them form the name: "move Post
		// L 1 2 3" finds "Post L".
		GameObject moved = words.Length >= 5 ? Find(string.Join(" ", words[1..^3])) : null;
		try
		{
			// An empty line has no words, so it is matched as itself and reported as not a
			// command.
			switch (words.Length > 1 ? words[0] : line)
			{
				case "click" when named != null:
					Input.mouseUp = true;
					Input.mousePosition = named.transform.position;
					Frames(1);
					return;
				case "key":
					Input.key = Enum.Parse<KeyCode>(rest);
					Frames(1);
					return;
				case "swipe" when words.Length == 6:
					float[] n = words.Skip(1).Select(Number).ToArray();
					// The frame count is the duration times 60, rounded, but at least 1: 0.2
					// seconds gives 12 moves.
					Swipe(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]), Math.Max(1, (int)Math.Round(n[4] * 60)));
					return;
				case "press":
					GUI.pressed = rest;
					Frames(1);
					return;
				case "hit" when named != null && ball != null:
				case "enter" when named != null && ball != null:
					// "hit" sends OnCollisionEnter and "enter" sends OnTriggerEnter, to both the
					// ball and the named object.
					Engine.Touch(ball, named, words[0] == "enter");
					Frames(1);
					return;
				case "move" when moved != null:
					moved.transform.position = new Vector3(Number(words[^3]), Number(words[^2]), Number(words[^1]));
					Frames(1);
					return;
				case "wait":
					// "wait 2.5" runs 150 frames; a time of 0 or below runs none.
					Frames((int)Math.Round(Number(rest) * 60));
					return;
				case "look":
					Frames(1);
					Look();
					return;
				case "prefs":
					Frames(1);
					foreach (var pref in PlayerPrefs.ints)
					{
						Console.WriteLine(pref.Key + " = " + pref.Value);
					}
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException)
		{
		}
		// Reached when no case matches, when a when guard fails because an object is missing, or
		// when a number or key name does not parse.
		Console.WriteLine("not a command: " + line);
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name);

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			Engine.Frame();
		}
	}

	// One touch: it begins at the first point, moves evenly over the frames and ends at the last.
	static void Swipe(Vector2 from, Vector2 to, int frames)
	{
		// Kick's 320 100 to 320 700 over 12 frames gives a step of (0, 50); with the begin and end
		// touches the swipe takes 14 frames.
		Vector2 step = new Vector2((to.x - from.x) / frames, (to.y - from.y) / frames);
		Touch(TouchPhase.Began, from, new Vector2(0, 0));
		for (int i = 1; i <= frames; i++)
		{
			Touch(TouchPhase.Moved, new Vector2(from.x + step.x * i, from.y + step.y * i), step);
		}
		Touch(TouchPhase.Ended, to, new Vector2(0, 0));
	}

	static void Touch(TouchPhase phase, Vector2 at, Vector2 moved)
	{
		// The touch holds for one frame only, since each frame clears the input at its end.
		Input.touches = new[] { new Touch { phase = phase, position = at, deltaPosition = moved, deltaTime = Engine.frameTime } };
		Frames(1);
	}

	// Prints the screen: the camera, what is drawn, and the GUI of the last frame.
	static void Look()
	{
		Transform camera = Camera.main.transform;
		Console.WriteLine("camera at " + Show(camera.position) + " facing " + Show(camera.eulerAngles) + ", time x" + Time.timeScale);
		foreach (GameObject o in Engine.scene)
		{
			Renderer r = o.GetComponent<Renderer>();
			if (r != null && r.enabled)
			{
				Vector3 turn = o.transform.eulerAngles;
				Console.WriteLine("  " + o.name + " at " + Show(o.transform.position) + (turn.magnitude > 0 ? " turned " + Show(turn) : "") + ": " + r.material.name + (r.material.color.a < 1 ? " alpha " + r.material.color.a.ToString("F2") : ""));
			}
			if (o.GetComponent<Rigidbody>() is Rigidbody body && body.velocity.magnitude > 0)
			{
				Console.WriteLine("  " + o.name + " moving " + Show(body.velocity));
			}
			if (o.GetComponent<ParticleEmitter>() is ParticleEmitter emitter && emitter.emit)
			{
				Console.WriteLine("  " + o.name + " emits");
			}
			if (o.GetComponent<TextMesh>() is TextMesh mesh)
			{
				Console.WriteLine("  " + o.name + " reads " + mesh.text);
			}
		}
		foreach (string drawn in GUI.drawn)
		{
			Console.WriteLine("  gui: " + drawn);
		}
	}

	/// <summary>
	/// Invariant culture keeps the decimal point a dot, which the tests parse.
	/// </summary>
	static string Show(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", v.x, v.y, v.z);
}
