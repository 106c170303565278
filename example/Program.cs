// Does the engine's part: builds each scene's objects in code, reads one line of standard input per
// physics tick (words that click or touch an object, the rest keys held), ticks the scripts and
// prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Scene names by build index: Main starts from the first, and a level asked for by number is
	/// looked up here, so index 2 loads "PlatformLvl1" and an index outside 0 to 6 throws.
	/// </summary>
	public static readonly string[] buildOrder = { "Splash", "MainScene", "PlatformLvl1", "DOSScene", "ErrorMessage", "PlatformLvl2", "Credits" };
	// What each clickable or touchable object of the scene does, by its word.
	static Dictionary<string, Action> words;

	public static void Main(string[] args) {
		Play(args.Length > 0 ? args[0] : buildOrder[0], Console.In);
	}

	public static void Play(string scene, TextReader input) {
		Load(scene);
		int tick = 0;
		string last = null, line;
		while ((line = input.ReadLine()) != null) {
			List<Action> actions = new List<Action>();
			// Keys are cleared every tick, so a key counts as held only on lines that name it, and
			// an empty line is an idle tick with no key and no action.
			Input.held.Clear();
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				// A word the scene knows becomes an action and never also a key, so "Spikes"
				// touches in PlatformLvl1 but is a held key in any other scene; a word written
				// twice on one line runs twice.
				if (words.ContainsKey(word))
					actions.Add(words[word]);
				else
					Input.held.Add(word);
			}
			tick++;
			// Load sets tick back to 0, so each scene's objects get Start on their own first tick,
			// before that tick's FixedUpdate.
			if (tick == 1)
				SendToAll("Start");
			SendToAll("FixedUpdate");
			// Clicks and touches run after every object's FixedUpdate and before any Update, in
			// the order the words stood on the line.
			actions.ForEach(action => action());
			SendToAll("Update");
			// A tick whose state matches the one before prints nothing; setting last to null on a
			// load makes the new scene's first tick always print.
			string state = string.Join(" | ", GameObject.scene.Select(Describe));
			if (state != last)
				Console.WriteLine("tick " + tick + ": " + state);
			last = state;
			if (Application.quitRequested) {
				Console.WriteLine("quit");
				return;
			}
			if (Application.levelRequested != null) {
				// levelRequested holds a name or a boxed build index: "as string" gives null for
				// an int, which is then looked up in buildOrder.
				Load(Application.levelRequested as string ?? buildOrder[(int)Application.levelRequested]);
				tick = 0;
				last = null;
			}
		}
	}

	static void SendToAll(string methodName) {
		GameObject.scene.ForEach(o => o.SendMessage(methodName));
	}

	/// <summary>
	/// For example "Player (-16, 0.13) v=(2, 0)": name and position, then velocity only with a
	/// Rigidbody2D and quoted text only with a Text, its newlines written as \n so each state stays
	/// on one line.
	/// </summary>
	static string Describe(GameObject o) {
		string description = o.name + " " + Pair(o.transform.position);
		Rigidbody2D body = o.GetComponent<Rigidbody2D>();
		if (body != null)
			description += " v=" + Pair(body.velocity);
		Text text = o.GetComponent<Text>();
		if (text != null)
			description += " \"" + text.text.Replace("\n", "\\n") + "\"";
		return description;
	}

	static string Pair(Vector2 v) {
		// The float widens to double and rounds to three places, so 0.13f prints as 0.13; adding 0
		// turns a negative zero into 0, and the invariant culture keeps the dot as decimal point.
		return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", Math.Round(v.x, 3) + 0, Math.Round(v.y, 3) + 0);
	}

	static void Load(string scene) {
		// The list is replaced before any object is made, since each new GameObject adds itself to
		// it; the level and quit requests are cleared so nothing carries over from the last scene.
		GameObject.scene = new List<GameObject>();
		Application.levelRequested = null;
		Application.quitRequested = false;
		words = new Dictionary<string, Action>();
		Console.WriteLine("scene: " + scene);
		switch (scene) {
		case "Splash":
			GameObject splash = new GameObject("Splash");
			splash.AddComponent<SplashTimer>().splash = 0;
			splash.AddComponent<mainScreen>();
			words["NextButton"] = () => splash.SendMessage("NextScreenButton");
			words["ExitButton"] = () => splash.SendMessage("ExitGameButton");
			break;
		case "MainScene":
			GameObject menu = new GameObject("Menu");
			menu.AddComponent<ScriptMainScreen>();
			new GameObject("Backdrop").AddComponent<BlueScript>();
			words["StartButton"] = () => menu.SendMessage("NextScreenButton");
			words["ExitButton"] = () => menu.SendMessage("ExitGameButton");
			break;
		case "PlatformLvl1":
			GameObject player = Player();
			player.AddComponent<Movement>().jumpSound = player.GetComponent<AudioSource>();
			player.AddComponent<PlatformLvl1Collision>();
			Touchable("Ground", "Solid");
			Touchable("Spikes", "Collider");
			break;
		case "DOSScene":
			GameObject console = new GameObject("Console");
			console.AddComponent<Text>();
			console.AddComponent<TextDOSScript>().timerTime = 50;
			break;
		case "ErrorMessage":
			GameObject background = new GameObject("Background");
			BackgroundBehaviorErrors errors = background.AddComponent<BackgroundBehaviorErrors>();
			errors.timerNext = 250;
			errors.correct = new GameObject("Correct").AddComponent<AudioSource>();
			errors.wrong = new GameObject("Wrong").AddComponent<AudioSource>();
			words["Background"] = () => background.SendMessage("TimerUp");
			for (int i = 0; i < 4; i++) {
				GameObject popup = new GameObject("ErrorMessage" + i);
				popup.AddComponent<MoveError>();
				// popup is declared inside the loop, so each word, ErrorMessage0 to ErrorMessage3,
				// counts up on the background and then moves its own popup.
				words[popup.name] = () => {
					background.SendMessage("CounterUp");
					popup.SendMessage("MoveTheError");
				};
			}
			break;
		case "PlatformLvl2":
			new GameObject("Camera").AddComponent<Camera>();
			Movement2 movement = Player().AddComponent<Movement2>();
			movement.jumpSound = movement.GetComponent<AudioSource>();
			movement.cameraPositionRight = new GameObject("CameraPositionRight");
			movement.cameraPositionRight.transform.position = new Vector3(0, 0, -10);
			movement.cameraPositionLeft = new GameObject("CameraPositionLeft");
			movement.cameraPositionLeft.transform.position = new Vector3(-20, 0, -10);
			Touchable("Ground", "Solid");
			Touchable("Edge", "Collider");
			Touchable("Goal", "Finish");
			break;
		case "Credits":
			new GameObject("CreditsText").AddComponent<Credits>();
			break;
		}
	}

	static GameObject Player() {
		GameObject player = new GameObject("Player");
		player.transform.position = new Vector2(-16, 0.13f);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		return player;
	}

	// A Solid is collided with; any other tag is a trigger the player enters.
	static void Touchable(string name, string tag) {
		GameObject touched = new GameObject(name) { tag = tag };
		Collider2D collider = touched.AddComponent<Collider2D>();
		// The player is found by name when the word runs, not when the scene loads, so the word
		// throws if no object named Player exists.
		words[name] = () => {
			if (tag == "Solid")
				GameObject.Find("Player").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = touched });
			else
				GameObject.Find("Player").SendMessage("OnTriggerEnter2D", collider);
		};
	}
}
