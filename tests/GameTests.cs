/*
 * Each test runs the built example as its own dotnet process, types a whole script of commands on
 * its input and checks the text it prints: scene loads, logged sounds and animations, the object
 * and GUI listings of each look, and the saved prefs. Mode reaches a game mode from the main menu,
 * and Goal, Miss and Kick script one shot or swipe. Looks, Shown, At and Count take the printed
 * text apart. A fresh process starts with empty prefs and leaderboards, so no test depends on
 * another. The assembly attribute runs the tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example, types a player's commands and reads what it prints.
public class GameTests
{
	/// <summary>
	/// The ball is put above the bar and sent into ScoreZone as a trigger, then 2.5 seconds (150
	/// frames) pass before the next shot.
	/// </summary>
	static readonly string[] Goal = { "move Ball 0 30 150", "enter ScoreZone", "wait 2.5" };
	/// <summary>
	/// The ball is put low, past the goal line, and touches nothing, so the shot ends without a
	/// score.
	/// </summary>
	static readonly string[] Miss = { "move Ball 0 1 150", "wait 2.5" };
	/// <summary>
	/// An upward swipe at the screen's centre column over 0.2 seconds: 12 moves of 50 pixels each.
	/// </summary>
	const string Kick = "swipe 320 100 320 700 0.2";

	static string Play(IEnumerable<string> commands)
	{
		// Example.dll is started from the tests' own output folder.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using Process run = Process.Start(start);
		// Reading starts before any input is written, so the example never blocks on a full output
		// pipe while the test is still writing.
		var output = run.StandardOutput.ReadToEndAsync();
		run.StandardInput.Write(string.Join("\n", commands) + "\n");
		// Closing the input gives the example end of input, so its loop ends even when no command
		// quits.
		run.StandardInput.Close();
		run.WaitForExit();
		return output.Result;
	}

	/// <summary>
	/// The cast picks the IEnumerable overload rather than calling this one again.
	/// </summary>
	static string Play(params string[] commands) => Play((IEnumerable<string>)commands);

	/// <summary>
	/// Mode("NormalButton", "look") gives "click StartButton", "click NormalButton", "look".
	/// </summary>
	static string[] Mode(string button, params string[] then) => new[] { "click StartButton", "click " + button }.Concat(then).ToArray();

	// What each look printed, in order.
	static string[] Looks(string output) => output.Split("camera at").Skip(1).ToArray();

	/// <summary>
	/// Only rendered objects print "name at (", so names of moving, emitting, text and gui lines
	/// are left out; the lazy match stops the name at the first " at (".
	/// </summary>
	static string[] Shown(string look) => Regex.Matches(look, @"^  (.+?) at \(", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

	// The first position after the text; with "" it is where the camera stands.
	static float[] At(string look, string text)
	{
		// Looks has already cut off "camera at", so each look begins with the camera's position,
		// which is the first triple that text "" matches.
		Match m = Regex.Match(look, Regex.Escape(text) + @"\((.+?), (.+?), (.+?)\)");
		return new[] { 1, 2, 3 }.Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
	}

	/// <summary>
	/// Counts literal occurrences across the whole text given, not only inside one look.
	/// </summary>
	static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;

	[Fact]
	public void MainScreenShowsItsButtonsAndKeepsTheSavedChoices()
	{
		string output = Play(new[] { "look", "click OptionsButton", "click Sound", "click HandButton", "click CloseButton" }
			.Concat(Mode("NormalButton", "key Escape", "press quit", "look", "click OptionsButton", "look", "key Escape", "key Escape", "look")));
		string[] looks = Looks(output);
		Assert.Contains("time x1.7", looks[0]);
		Assert.Equal(new[] { "StartButton", "OptionsButton", "UnlocksButton" }, Shown(looks[0]));
		Assert.Equal(Shown(looks[0]), Shown(looks[1]));
		Assert.Matches("Sound at .+: soundoff", looks[2]);
		Assert.Matches("HandButton at .+: HandLeft", looks[2]);
		// Only the text after the last return to the menu is checked, so the clicks before it do
		// not count.
		string reloaded = output.Substring(output.LastIndexOf("load MainMenu"));
		Assert.DoesNotContain("sound click", reloaded);
		// Three looks and output ending in "quit": the second Escape quit from the main menu and
		// stopped the loop before the final look ran.
		Assert.EndsWith("quit\n", output);
		Assert.Equal(3, looks.Length);
	}

	[Fact]
	public void OptionsToggleSoundAndHand()
	{
		string output = Play("click OptionsButton", "look", "click Sound", "prefs", "look", "click Sound", "click HandButton", "prefs", "look", "click CloseButton", "look", "click OptionsButton", "key Escape", "look");
		string[] looks = Looks(output);
		Assert.Equal(new[] { "CloseButton", "LeaderBoards", "Sound", "HandButton" }, Shown(looks[0]));
		// A look's text runs on to the next look, so the prefs printed after the first look are
		// found in looks[0].
		Assert.Contains("sound = 1", looks[0]);
		Assert.Matches("Sound at .+: soundoff", looks[1]);
		Assert.Contains("hand = 1", looks[1]);
		Assert.Contains("sound = 0", looks[1]);
		Assert.Contains(": soundon", looks[2]);
		Assert.Matches("HandButton at .+: HandLeft", looks[2]);
		Assert.Equal(new[] { "StartButton", "OptionsButton", "UnlocksButton" }, Shown(looks[3]));
		Assert.Equal(Shown(looks[3]), Shown(looks[4]));
		// Five clicks in all make a sound: the two Sound clicks, HandButton, CloseButton and
		// OptionsButton.
		Assert.Equal(5, Count(output, "sound click"));
	}

	[Fact]
	public void SignedInPlayerSeesTheLeaderboards()
	{
		string output = Play("click OptionsButton", "look", "click LeaderBoards");
		// Before the first look the output holds only the menu's load and the sign-in line.
		Assert.StartsWith("load MainMenu\n*** Game Center Login: success = True\n", output);
		Assert.Contains("LeaderBoards", Shown(Looks(output)[0]));
		// Nothing reported a score in this fresh process, so the leaderboard list is empty.
		Assert.EndsWith("sound click\nleaderboards:\n", output);
	}

	[Fact]
	public void UnlocksSpinTheBallsAndLabelTheLockedOnes()
	{
		string output = Play("click UnlocksButton", "look", "wait 1", "look", "key Escape", "look", "click UnlocksButton", "click CloseButton", "look", "click StartButton", "look");
		string[] looks = Looks(output);
		Assert.Equal(new[] { "CloseButton", "ball1", "ball2", "ball3", "Ball1Text", "Ball2Text" }, Shown(looks[0]));
		Assert.Matches("Ball2Text at .+: Ball2Text", looks[0]);
		string turned = @"ball1 at .+ turned \((.+)\)";
		// ball1's printed rotation changes over the one second between the first two looks.
		Assert.NotEqual(Regex.Match(looks[0], turned).Groups[1].Value, Regex.Match(looks[1], turned).Groups[1].Value);
		Assert.Equal(new[] { "StartButton", "OptionsButton", "UnlocksButton" }, Shown(looks[2]));
		Assert.Equal(Shown(looks[2]), Shown(looks[3]));
		Assert.Equal(new[] { "Knockdownbutton", "BullseyeButton", "HitPostButton", "NormalButton" }, Shown(looks[4]));
	}

	[Fact]
	public void GameSelectSavesTheModeAndLoadsTheField()
	{
		string output = Play("click StartButton", "look", "key Escape", "look", "click StartButton", "click Knockdownbutton", "prefs");
		string[] looks = Looks(output);
		Assert.Equal(new[] { "Knockdownbutton", "BullseyeButton", "HitPostButton", "NormalButton" }, Shown(looks[0]));
		Assert.Equal(new[] { "StartButton", "OptionsButton", "UnlocksButton" }, Shown(looks[1]));
		Assert.Contains("load Field", looks[1]);
		// "gamemode = 3" comes from the prefs command, which follows the second look.
		Assert.Contains("gamemode = 3", looks[1]);
	}

	[Fact]
	public void FieldIsSetUpForTheModeHandAndSound()
	{
		string[] muteLeft = { "click OptionsButton", "click Sound", "click HandButton", "click CloseButton" };
		string output = Play(muteLeft.Concat(Mode("BullseyeButton", "look", "move Ball 0 20 143", "enter Target", "key Escape", "press quit"))
			.Concat(Mode("Knockdownbutton", "look", "hit brick1")));
		string[] looks = Looks(output);
		Assert.Contains("Target", Shown(looks[0]));
		Assert.Contains("Ball at", looks[0]);
		Assert.Contains(": ball1material", looks[0]);
		Assert.Matches(@"gui: DISTANCE \d+YDS\n", looks[0]);
		Assert.Matches(@"gui: WIND \d+MPH", looks[0]);
		Assert.Contains("gui: SCORE: 0 BEST: 0", looks[0]);
		// The left hand puts the camera on the left of the line from the ball to the goal.
		float[] ball = At(looks[0], "Ball at "), camera = At(looks[0], "");
		// With the goal centred at x 0, this is the cross product of ball-to-goal and
		// ball-to-camera in the x-z plane; for a ball at x 0, z 60 and a camera at x -5 it gives
		// 82.85 × -5 = -414, which is on the left.
		Assert.True((142.85f - ball[2]) * (camera[0] - ball[0]) + ball[0] * (camera[2] - ball[2]) < 0);
		Assert.True(int.Parse(Regex.Match(looks[0], @"DISTANCE (\d+)YDS").Groups[1].Value) <= 60);
		Assert.Equal(new[] { "brick1", "brick2", "brick3", "brick4", "brick5", "brick6", "brick7", "brick8", "girder" }, Shown(looks[1]).Where(n => n.StartsWith("brick") || n == "girder"));
		Assert.DoesNotContain("Target", Shown(looks[1]));
		// The text from the first field load onward must log no sound at all, since the player
		// muted in options.
		Assert.DoesNotContain("sound ", output.Substring(output.IndexOf("load Field")));
	}

	[Fact]
	public void UpwardSwipeKicksOnceTheCameraHasPanned()
	{
		// Three Kick swipes go in, but only two kicks are expected to be logged.
		string output = Play(Mode("NormalButton", Kick, "wait 2", Kick, "look", "wait 6", "wait 2", Kick, "move Ball 0 30 150", "wait 2.5"));
		string look = Looks(output)[0];
		Assert.Equal(2, Count(output, "animation look"));
		Assert.Equal(2, Count(output, "sound BallKickSound"));
		Assert.Contains("gui: swipe data: speed: 90 height: 100", look);
		Assert.True(At(look, "Ball moving ")[2] > 0);
		Assert.Equal(3, Count(output, "animation playerbreath"));
	}

	[Fact]
	public void NormalScoresOnceAShotGetsHarderAndUnlocksBalls()
	{
		List<string> commands = Mode("NormalButton", "move Ball 0 30 150", "enter ScoreZone", "enter ScoreZone", "look", "wait 4.2", "look").ToList();
		// Goals 2 to 30 follow the first; a look is taken after the 20th and the 30th.
		for (int goal = 2; goal <= 30; goal++)
		{
			commands.AddRange(Goal);
			if (goal == 20 || goal == 30)
			{
				commands.Add("look");
			}
		}
		commands.Add("prefs");
		commands.AddRange(Miss);
		commands.AddRange(new[] { "look", "key Escape", "press quit" });
		// 25 in Bullseye unlocks the third ball once the second is unlocked.
		commands.AddRange(Mode("BullseyeButton"));
		for (int shot = 1; shot <= 9; shot++)
		{
			// Rings score by distance from the target at (0, 20): the eight centred shots give 3
			// each and the shot 8 off centre gives 1, so 24 + 1 = 25.
			commands.AddRange(new[] { shot == 9 ? "move Ball 8 20 143" : "move Ball 0 20 143", "enter Target", "wait 2.5" });
		}
		commands.AddRange(new[] { "look", "key Escape", "press quit", "click UnlocksButton", "look" });
		string output = Play(commands);
		string[] looks = Looks(output);
		Assert.Contains("tron reads GOAL!", looks[0]);
		Assert.Contains("gui: SCORE: 1 BEST: 1", looks[0]);
		Assert.Contains("placemarker(Clone) at (0.0, 30.0, 150.0)", looks[0]);
		Assert.DoesNotContain("placemarker(Clone) at (0.0, 30.0, 150.0)", looks[1]);
		// One cheer per goal up to the first "ballunlock" printed by prefs: 30 goals give 30
		// cheers, so entering ScoreZone twice on the first shot scored once.
		Assert.Equal(30, Count(output.Substring(0, output.IndexOf("ballunlock")), "sound Cheer"));
		Assert.True(At(looks[2], "Ball at ")[2] <= 30);
		Assert.Contains("Ball at", looks[3]);
		Assert.Contains(": ball2material", looks[3]);
		Assert.Contains("ballunlock = 1", looks[3]);
		Assert.Contains("gui: SCORE: 0 BEST: 30", looks[4]);
		Assert.Contains("gui: SCORE: 25", looks[5]);
		Assert.Contains(": ball3material", looks[5]);
		Assert.Matches("Ball2Text at .+: unlockedMaterial", looks[6]);
		Assert.Matches("Ball3Text at .+: unlockedMaterial", looks[6]);
	}

	[Fact]
	public void HitPostScoresOnAPost()
	{
		string output = Play(Mode("HitPostButton", "hit Post L", "look"));
		Assert.Contains("sound Hitpost\nsound Cheer", output);
		Assert.Contains("gui: SCORE: 1 BEST: 1", output);
	}

	[Fact]
	public void BullseyeScoresByRingAndEndsOnItsClock()
	{
		string output = Play(Mode("BullseyeButton", "look", "move Ball 1 20.5 143", "enter Target", "look", "wait 2.5", "move Ball 5 20 143", "enter Target", "look", "wait 2.5",
			"move Ball 0 28 143", "enter Target", "look", "wait 56", "look", "wait 4.2", "look", "press quit"));
		string[] looks = Looks(output);
		// The clock prints with two decimals and has already dropped below 60 by the first look.
		Assert.Matches(@"gui: 59\.\d\d\n", looks[0]);
		Assert.Contains("gui: SCORE: 3", looks[1]);
		Assert.Contains("gui: bullseyeTexture", looks[1]);
		Assert.Contains("hitmarker3(Clone) at (1.0, 20.5, 142.2)", looks[1]);
		Assert.Contains("gui: SCORE: 5", looks[2]);
		Assert.Contains("hitmarker2(Clone)", looks[2]);
		Assert.Contains("gui: SCORE: 6", looks[3]);
		Assert.Contains("hitmarker1(Clone)", looks[3]);
		Assert.Equal(3, Count(output, "sound bullseyesound"));
		// The first three shots each make a bullseye sound; only the first is also expected to
		// make a bullhit sound.
		Assert.Equal(1, Count(output, "sound bullhitsound"));
		Assert.Contains("gui: bullseyeEndTexture", looks[4]);
		Assert.DoesNotContain("[restart]", looks[4]);
		Assert.Contains("gui: [restart] [quit]", looks[5]);
		// The menu loads once at start and once more after "press quit".
		Assert.Equal(2, Count(output, "load MainMenu"));
	}

	[Fact]
	public void KnockDownScoresAFallenWallAndRebuildsIt()
	{
		// Moving each of the eight bricks to (0, 0, 140) brings the wall down.
		IEnumerable<string> down = Enumerable.Range(1, 8).Select(i => "move brick" + i + " 0 0 140");
		string output = Play(Mode("Knockdownbutton", "hit brick1").Concat(down).Concat(new[] { "look" }).Concat(Miss)
			.Concat(new[] { "move brick2 0 0 140" }).Concat(Miss).Concat(new[] { "look" }));
		string[] looks = Looks(output);
		Assert.Contains("sound rocksound\nsound rock\n", output);
		Assert.Contains("gui: SCORE: 1", looks[0]);
		Assert.Contains("brick1 at (-5.2, 22.4, 142.8)", looks[0]);
		Assert.Contains("gui: SCORE: 0", looks[1]);
		// In the second round only brick2 is moved, and the expected score falls back to 0.
		Assert.Contains("brick2 at (5.0, 22.4, 142.8)", looks[1]);
	}

	[Fact]
	public void BestScoreLightsTheFireThenSavesTheNewBest()
	{
		string output = Play(Mode("NormalButton").Concat(Goal).Concat(Miss).Concat(Goal).Concat(new[] { "look", "move Ball 0 30 150", "enter ScoreZone", "look", "prefs", "key Escape", "press quit", "click OptionsButton", "click LeaderBoards" }));
		string[] looks = Looks(output);
		Assert.Contains("fire emits", looks[0]);
		Assert.Contains("sound announcer", output);
		Assert.DoesNotContain("fire emits", looks[1]);
		Assert.Contains("sound Highscore", looks[0]);
		Assert.Contains("gui: highScoreTexture", looks[1]);
		Assert.Contains("highscoreEASYfield = 2", looks[1]);
		Assert.Equal(2, Count(output, "Reported score successfully"));
		// The board keeps the best of the two reported scores, 2.
		Assert.EndsWith("leaderboards:\n  realfieldgoalgkicks 2\n", output);
	}

	[Fact]
	public void PauseStopsTheClockAndRunsItsMenu()
	{
		string output = Play(Mode("BullseyeButton", "key Escape", "look", "wait 1", "look", "press Mute", "prefs", "press close", "look", "move Ball 0 20 143", "enter Target",
			"press btnTexture", "look", "press Unmute", "press restart", "press lookTexture", Kick, "wait 2", Kick, "key Escape", "press quit"));
		string[] looks = Looks(output);
		Assert.Contains("time x0", looks[0]);
		Assert.Contains("gui: [restart] [Mute] [close] [quit]", looks[0]);
		// The clock text is the same before and after "wait 1", since a time scale of 0 stops it.
		Assert.Equal(Regex.Match(looks[0], @"gui: (\d+\.\d\d)").Value, Regex.Match(looks[1], @"gui: (\d+\.\d\d)").Value);
		Assert.Contains("sound = 1", looks[1]);
		Assert.Contains("time x1.7", looks[2]);
		// While muted, a scored target logs no sound.
		Assert.DoesNotContain("sound ", looks[2]);
		Assert.Contains("gui: [restart] [Unmute] [close] [quit]", looks[3]);
		string restarted = output.Substring(output.LastIndexOf("load Field"));
		Assert.Equal(1, Count(restarted, "animation look"));
		Assert.Contains("sound BallKickSound", restarted);
		Assert.Equal(2, Count(output, "load MainMenu"));
	}

	[Fact]
	public void MissesChangeNothing()
	{
		// Buttons of other screens are clicked on the main screen; the expected result is no click
		// sound and no further load.
		string menu = Play("click NormalButton", "click Sound", "look");
		Assert.DoesNotContain("sound click", menu);
		Assert.Equal(1, Count(menu, "load"));
		Assert.Equal(new[] { "StartButton", "OptionsButton", "UnlocksButton" }, Shown(Looks(menu)[0]));
		// A 50-pixel upward swipe and a downward swipe are both expected to make no kick and to
		// leave speed and height at 0.
		string swipes = Play(Mode("NormalButton", "wait 2", "swipe 320 100 320 150 0.2", "swipe 320 700 320 100 0.2", "look"));
		Assert.DoesNotContain("animation look", swipes);
		Assert.Contains("speed: 0 height: 0", swipes);
		string outside = Play(Mode("BullseyeButton", "move Ball 12 20 143", "enter Target", "look"));
		Assert.DoesNotContain("sound bullseyesound", outside);
		Assert.DoesNotContain("hitmarker", outside);
		Assert.Contains("gui: SCORE: 0", outside);
		// Seven of the eight bricks moved is not enough to score.
		string standing = Play(Mode("Knockdownbutton").Concat(Enumerable.Range(1, 7).Select(i => "move brick" + i + " 0 0 140")).Concat(new[] { "look" }));
		Assert.DoesNotContain("sound Cheer", standing);
		Assert.Contains("brick1 at (0.0, 0.0, 140.0)", standing);
		Assert.Contains("gui: SCORE: 0", standing);
	}
}
