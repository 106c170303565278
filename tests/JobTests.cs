/*
 * Plays whole scenes through Program.Play, one input line per tick, and asserts on the text it
 * prints: state lines, "sound:", "scene:" and "quit". Console output and the engine's statics are
 * shared by the whole process, so the tests run one at a time. One test builds a player and spikes
 * by hand and sends trigger messages straight to the collision script.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a scene through the example's own loop, a line of input per tick, and reads what it prints.
public class JobTests {
	/// <summary>
	/// Console.SetOut catches everything printed, the AudioSource and Debug lines too, and each
	/// given line gets a newline so it becomes exactly one tick.
	/// </summary>
	static string Play(string scene, params string[] lines) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Program.Play(scene, new StringReader(string.Concat(lines.Select(line => line + "\n"))));
		return output.ToString();
	}

	/// <summary>
	/// Idle(3, "X") gives "", "", "", "X": three ticks with no words, then the given lines.
	/// </summary>
	static string[] Idle(int ticks, params string[] then) {
		return Enumerable.Repeat("", ticks).Concat(then).ToArray();
	}

	[Fact]
	public void SplashLoadsTheMenuAfter150TicksOrOnAKey() {
		Assert.DoesNotContain("scene: MainScene", Play("Splash", Idle(149)));
		Assert.Contains("scene: MainScene", Play("Splash", Idle(150)));
		// The load is the last thing printed when input ends right after it, since the new scene
		// plays no tick; "X" is no word of Splash, so it counts as a held key.
		Assert.EndsWith("scene: MainScene\n", Play("Splash", "X"));
		Assert.EndsWith("scene: MainScene\n", Play("Splash", "NextButton"));
		Assert.EndsWith("quit\n", Play("Splash", "ExitButton"));
	}

	[Fact]
	public void MainMenuStartsTheLevelOrQuits() {
		Assert.EndsWith("scene: PlatformLvl1\n", Play("MainScene", "Space"));
		Assert.EndsWith("scene: PlatformLvl1\n", Play("MainScene", "StartButton"));
		Assert.EndsWith("quit\n", Play("MainScene", "Escape"));
		Assert.EndsWith("quit\n", Play("MainScene", "ExitButton"));
	}

	[Fact]
	public void Level1MovesJumpsAndSendsThePlayerToTheDosScreenOnTheThirdSpikes() {
		string output = Play("PlatformLvl1", Enumerable.Repeat("D", 60).Concat(new[] { "Space", "A", "Spikes", "Spikes", "Spikes" }).ToArray());
		Assert.Contains("tick 1: Player (-16, 0.13) v=(2, 0)", output);
		Assert.Contains("tick 45: Player (-16, 0.13) v=(10, 0)", output);
		// The sound prints during tick 61, before that tick's state line.
		Assert.Contains("sound: Player\ntick 61: Player (-16, 0.13) v=(8, 8)", output);
		Assert.Contains("tick 62: Player (-16, 0.13) v=(4.4, 8)", output);
		Assert.Contains("tick 63: Player (-16, 1) v=(3.52, 8)", output);
		Assert.Contains("tick 64: Player (-16, 1) v=(0, 8)", output);
		Assert.EndsWith("scene: DOSScene\n", output);
	}

	[Fact]
	public void PlatformLvl1CollisionResetsThreeTimesThenLoadsBuildIndex2() {
		// Cleared first because Application is static and a request from another test would
		// otherwise remain in it.
		Application.levelRequested = null;
		GameObject player = new GameObject("Player");
		player.AddComponent<PlatformLvl1Collision>();
		GameObject spikes = new GameObject("Spikes") { tag = "Collider" };
		Collider2D collider = spikes.AddComponent<Collider2D>();
		for (int hit = 1; hit <= 3; hit++) {
			player.transform.position = new Vector2(5, 5);
			player.SendMessage("OnTriggerEnter2D", collider);
			Assert.Equal(new Vector3(-16, 1), player.transform.position);
			Assert.Null(Application.levelRequested);
		}
		player.SendMessage("OnTriggerEnter2D", collider);
		Assert.Equal(2, Application.levelRequested);
	}

	[Fact]
	public void Level1JumpsNotAgainInTheAirUntilASolidIsTouched() {
		// Splitting on n sounds gives n+1 pieces: one jump from three Spaces, two when Ground is
		// touched in between.
		Assert.Equal(2, Play("PlatformLvl1", "Space", "Space", "Space").Split("sound: Player").Length);
		Assert.Equal(3, Play("PlatformLvl1", "Space", "Space", "Ground", "Space").Split("sound: Player").Length);
	}

	[Fact]
	public void DosScreenBlinksThenWipesOnR() {
		// 52 idle ticks, R on tick 53, then 239 more.
		string output = Play("DOSScene", Idle(52, "R").Concat(Idle(239)).ToArray());
		Assert.Contains("tick 26: Console (0, 0) \"Error 053369: \\n\\nPress X to Continue \\n \\n _\"", output);
		Assert.Contains("tick 51: Console (0, 0) \"Error 053369: \\n\\nPress X to Continue\"", output);
		Assert.Contains("tick 53: Console (0, 0) \"Wiping file \\n\\nPlease Wait.\"", output);
		Assert.Contains("tick 202: Console (0, 0) \"File is succesfully deleted.\"", output);
		Assert.EndsWith("scene: ErrorMessage\n", output);
	}

	[Fact]
	public void DosScreenShowsTheHintOnceAndNotForDOrAClick() {
		Assert.DoesNotContain("Please press", Play("DOSScene", "D", "Mouse0"));
		string output = Play("DOSScene", "X", "", "Q");
		Assert.Contains("tick 1: Console (0, 0) \"Error 053369: \\n\\nPress X to Continue \\n\\nPlease press the Right key...\"", output);
		// A state line prints only on change, so no "tick 3" means holding Q changed nothing after
		// tick 2.
		Assert.DoesNotContain("tick 3", output);
	}

	[Fact]
	public void ErrorPopupsAreClickedAwayOrTimeOut() {
		string output = Play("ErrorMessage", "ErrorMessage0", "ErrorMessage1", "ErrorMessage2", "ErrorMessage3", "");
		Assert.Equal(4, output.Split("sound: Correct\nmove").Length - 1);
		// Counts, in the output after the first "tick 4", the popups whose coordinates both lie
		// from 95 up to below 105.
		Assert.Equal(4, Regex.Matches(output.Split("tick 4")[1], @"ErrorMessage\d \((9[5-9]|10[0-4])[.\d]*, (9[5-9]|10[0-4])[.\d]*\)").Count);
		Assert.EndsWith("scene: PlatformLvl2\n", output);
		// ticks[0] holds the output before tick 250 and ticks[1] the rest, so popup 1 sits at (0,
		// 0) before tick 250 and no longer from then on.
		string[] ticks = Play("ErrorMessage", Idle(250)).Split("tick 250:");
		Assert.Contains("ErrorMessage1 (0, 0)", ticks[0]);
		Assert.DoesNotContain("ErrorMessage1 (0, 0)", ticks[1]);
		Assert.EndsWith("scene: MainScene\n", Play("ErrorMessage", Idle(1000)));
	}

	[Fact]
	public void AWrongPopupClickBringsTheMenuReturn20TicksNearer() {
		Assert.DoesNotContain("scene: MainScene", Play("ErrorMessage", Idle(980)));
		// One click on Background, then 979 idle ticks: 980 ticks in all, which alone were too
		// few.
		string output = Play("ErrorMessage", Idle(0, "Background").Concat(Idle(979)).ToArray());
		Assert.Contains("sound: Wrong", output);
		Assert.EndsWith("scene: MainScene\n", output);
	}

	[Fact]
	public void Level2SlidesTheCameraToTheSideAndTheGoalEndsIt() {
		// Ticks: 1 idle, 2 Edge, 3 to 23 idle, 24 Goal; the camera moves 1 per tick over ticks 3
		// to 22, so tick 23 prints no state.
		string output = Play("PlatformLvl2", Idle(1, "Edge").Concat(Idle(21, "Goal")).ToArray());
		Assert.Contains("tick 1: Camera (0, 0) | Player (-16, 0.13)", output);
		Assert.Contains("collide\ntick 2: Camera (0, 0) | Player (-17, 0.13)", output);
		Assert.Contains("tick 3: Camera (-1, 0)", output);
		Assert.Contains("tick 22: Camera (-20, 0)", output);
		Assert.DoesNotContain("tick 23", output);
		Assert.EndsWith("scene: MainScene\n", output);
	}

	[Fact]
	public void CreditsRiseAndEndAfter720TicksOrOnALateKey() {
		// 720 ticks at 0.025 each lift the text to 18.
		string output = Play("Credits", Idle(721));
		Assert.Contains("tick 1: CreditsText (0, 0.025)", output);
		Assert.Contains("tick 720: CreditsText (0, 18)", output);
		Assert.EndsWith("scene: MainScene\n", output);
		Assert.EndsWith("scene: MainScene\n", Play("Credits", Idle(60, "X", "")));
	}

	[Fact]
	public void CreditsIgnoreAKeyInTheFirst60Ticks() {
		// Substring(15) skips the opening "scene: Credits" line and its newline.
		Assert.DoesNotContain("scene:", Play("Credits", Enumerable.Repeat("X", 60).Concat(Idle(1)).ToArray()).Substring(15));
	}
}
