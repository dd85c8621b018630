// The host's part: the scenes "MainMenu" and "Field" built in code, as the engine would load them, with
// blank placeholders for the art and the sounds.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

static class Scenes
{
	public static void Register()
	{
		// Each builder runs into a fresh scene list at the end of the frame that finds its name
		// pending.
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("Field", Field);
	}

	static void MainMenu()
	{
		// The camera sits at the centre of the 640 by 960 screen with no turn, so ScreenPointToRay
		// turns a click at (x, y) into a ray from (x, y, -10) straight along z, which hits the
		// object placed at (x, y, 0).
		Make("Main Camera", 320, 480, -10).AddComponent<Camera>();
		GameObject host = Make("Menu", 0, 0, 0);
		host.AddComponent<AudioSource>();
		MenuGUI menu = Blanks(host.AddComponent<MenuGUI>());
		// Each object under the name that MenuGUI's clicks compare, at its own point of the screen.
		string[] names = { "StartButton", "OptionsButton", "UnlocksButton", "CloseButton", "Knockdownbutton", "BullseyeButton", "HitPostButton", "NormalButton", "LeaderBoards", "Sound", "HandButton", "loadinglogo", "ball1", "ball2", "ball3", "Ball1Text", "Ball2Text", "Ball3Text" };
		string[] fields = { "startbutton", "optionsbutton", "unlockbutton", "closebutton", "knockdownbutton", "bullseyebutton", "hitpostbutton", "normalbutton", "gamecenterbutton", "soundbutton", "handbutton" };
		for (int i = 0; i < names.Length; i++)
		{
			// Three columns 210 apart and rows 120 apart: i = 4 lands at (320, 780).
			GameObject button = Shown(names[i], 110 + i % 3 * 210, 900 - i / 3 * 120, 0);
			// A 200 by 100 box stays inside its cell, so a click at an object's point hits only
			// that object.
			button.GetComponent<Collider>().size = new Vector3(200, 100, 1);
			// The first eleven objects go to the fields listed in fields, the rest to fields
			// spelled as the object's own name.
			typeof(MenuGUI).GetField(i < fields.Length ? fields[i] : names[i]).SetValue(menu, button.transform);
		}
	}

	static void Field()
	{
		GameObject camera = Make("Main Camera", 0, 2, 40);
		camera.AddComponent<Camera>();
		AudioSource announcer = camera.AddComponent<AudioSource>();
		announcer.clip = new AudioClip { name = "announcer" };
		announcer.enabled = false;
		GameObject ball = Shown("Ball", 0, 0.68f, 60);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<ConstantForce>();
		ball.AddComponent<AudioSource>();
		general g = Blanks(ball.AddComponent<general>());
		g.thecamera = camera.transform;
		g.man = Make("man", 0, -2.42f, 60).transform;
		g.playerAmim = g.man.gameObject.AddComponent<Animation>();
		g.ballShadow = Make("shadow", 0, 0.36f, 60).AddComponent<Projector>();
		g.goal = Make("goal", 0, 0, 142.85f).transform;
		Shown("Post L", -9.3f, 20, 142.85f);
		Shown("Post R", 9.3f, 20, 142.85f);
		Shown("Post Cross", 0, 10, 142.85f);
		// A collider with no renderer: look does not list it, but hit and enter reach it.
		g.scorezone = Make("ScoreZone", 0, 30, 142.85f).AddComponent<Collider>().transform;
		// Renderer and collider both start disabled, so the object is neither listed by look nor
		// touched by hit or enter until they are enabled.
		g.scoretarget = Hidden("Target", 0, 20, 142.85f);
		g.brick = Make("Brick", 0, 0, 142.85f).transform;
		g.brick.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "rock" };
		for (int i = 1; i <= 8; i++)
		{
			Transform knock = Hidden("brick" + i, 0, 30, 142.85f);
			knock.gameObject.AddComponent<Rigidbody>();
			knock.gameObject.AddComponent<rockSound>().brick = g.brick;
			// Object brick1 goes to field knock1, and so on up to 8; each brick's rockSound gets
			// the shared Brick.
			typeof(general).GetField("knock" + i).SetValue(g, knock);
		}
		g.girder = Hidden("girder", 0, 20, 142.85f);
		g.flash = Hidden("flash", 0, 15, 201.96f);
		g.flash2 = Hidden("flash2", 0, 8, 190.31f);
		g.tron = Make("tron", 0, 40, 150).AddComponent<TextMesh>();
		g.fire = Make("fire", 0, 0, 150).AddComponent<ParticleEmitter>();
		g.placemarker = Marker("placemarker");
		g.hitmarker1 = Marker("hitmarker1");
		g.hitmarker2 = Marker("hitmarker2");
		g.hitmarker3 = Marker("hitmarker3");
		g.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle() } };
	}

	static GameObject Make(string name, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// An object with a renderer, whose material is named after it, and a collider.
	static GameObject Shown(string name, float x, float y, float z)
	{
		GameObject o = Make(name, x, y, z);
		o.AddComponent<Renderer>().material = new Material { name = name };
		o.AddComponent<Collider>();
		return o;
	}

	static Transform Hidden(string name, float x, float y, float z)
	{
		GameObject o = Shown(name, x, y, z);
		o.GetComponent<Renderer>().enabled = false;
		o.GetComponent<Collider>().enabled = false;
		return o.transform;
	}

	static GameObject Marker(string name)
	{
		GameObject marker = Shown(name, 0, 0, 0);
		marker.AddComponent<PlaceMarkerScript>();
		// Removed from the scene, so frames never run this PlaceMarkerScript; only the copies made
		// by Instantiate run.
		return Engine.Prefab(marker);
	}

	// Sets each sound, texture and material field to a blank placeholder named after the field.
	static T Blanks<T>(T script)
	{
		// Only public fields are read; a sound, texture or material then shows in the output under
		// its field's name.
		foreach (var field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Texture) || field.FieldType == typeof(Material))
			{
				// The field's own type is created, so each of the three types needs a
				// parameterless constructor.
				Object blank = (Object)Activator.CreateInstance(field.FieldType);
				blank.name = field.Name;
				field.SetValue(script, blank);
			}
		}
		return script;
	}
}
