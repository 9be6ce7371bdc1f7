// The host's part, which the Unity engine plays in the real game: builds the five scenes with the scripts
// of src/ and their fields set, starts in TitleScene and plays from mouse commands typed one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Takes the text of mouse commands, one per line, and prints what each scene drew, showed and
/// played.
/// </summary>
public static class Program {

	/// <summary>
	/// Makes a blank art or sound object that carries only its name, which is what Look and
	/// Host.sounds print for it.
	/// </summary>
	static T Blank<T>(string name) where T : UnityEngine.Object, new() {
		return new T { name = name };
	}

	static Sprite[] Sprites(params string[] names) {
		return names.Select(Blank<Sprite>).ToArray();
	}

	/// <summary>
	/// Adds a T to the object, lets the lambda set its fields and returns the object, so the
	/// builders nest in one expression.
	/// </summary>
	static GameObject With<T>(GameObject go, Action<T> set) where T : Component, new() {
		set(go.AddComponent<T>());
		return go;
	}

	static GameObject Art(string name, string sprite) {
		// A null sprite name leaves the renderer empty, and Look then skips the object.
		return With<SpriteRenderer>(new GameObject(name), r => r.sprite = sprite == null ? null : Blank<Sprite>(sprite));
	}

	/// <summary>
	/// The box is width by height, centred on the object's position; Host.Touch fires
	/// OnTriggerEnter2D when two boxes begin to overlap, and the tag lets scripts tell what they
	/// hit.
	/// </summary>
	static GameObject Body(string name, string tag, string sprite, float width, float height) {
		GameObject go = With<BoxCollider2D>(Art(name, sprite), b => b.size = new Vector2(width, height));
		go.tag = tag;
		return go;
	}

	static GameObject Text(string name) {
		return With<GUIText>(new GameObject(name), t => { });
	}

	// The game scene's objects; the bug, shot and book are prefabs, outside the scene until instantiated.
	static GameObject[] GameScene(GUISkin skin) {
		GameObject shot = Body("semicolon", "semicolon", null, 0.5f, 0.5f);
		// The shot's prefab field points back at the shot itself, so a shot can instantiate
		// further shots.
		With<SemicolonShotScript>(shot, s => { s.semicolonShotPrefab = shot; s.type = Sprites("semicolon", "semicolonBold"); s.dddBombPic = Blank<Sprite>("dddBomb"); });
		GameObject bug = With<BugScript>(Body("bug", "bug", null, 1, 1), s => {
			// Enum.GetNames lists the names in order of value, so each sprite sits at its place in
			// BUGS and is named in lower case, e.g. PURPLE gives purple.
			s.bug = Sprites(Enum.GetNames(typeof(BUGS)).Select(n => n.ToLower()).ToArray());
			s.bugSquish = Blank<AudioClip>("bugSquish");
			s.breakComputer = Blank<AudioClip>("breakComputer");
		});
		GameObject book = With<PowerupScript>(Body("book", "book", null, 1, 1), s => {
			s.possibles = Sprites("python", "c++", "binaryTree", "computerRepair");
			s.border = Art("border", null);
			s.fixComputer = Blank<AudioClip>("fixComputer");
			s.powerupCollect = Blank<AudioClip>("powerupCollect");
		});
		// Each shown text has a shadow object, given to its ShadowTextScript; the tests expect the
		// shadow to carry the same text.
		GameObject score = Text("score"), scoreShadow = Text("scoreShadow"), notes = Text("notifications"), notesShadow = Text("notificationsShadow");
		With<ShadowTextScript>(score, s => s.shadowText = scoreShadow);
		With<ShadowTextScript>(notes, s => s.shadowText = notesShadow);
		GameObject controller = With<ControllerScript>(new GameObject("controller"), s => {
			s.bug = bug;
			s.powerup = book;
			s.scoreCounter = score;
			s.notifications = notes;
			s.laptopOnTexture = Blank<Texture2D>("laptopOn");
			s.laptopOffTexture = Blank<Texture2D>("laptopOff");
		});
		GameObject keyboard = With<CharacterScript>(Body("keyboard", "keyboard", "keyboard", 3, 1), s => {
			s.semicolonShotPrefab = shot;
			s.keyboardClick = Blank<AudioClip>("keyboardClick");
			s.dddbombSound = Blank<AudioClip>("dddbomb");
		});
		keyboard.transform.position = new Vector3(0, -4, 0);
		GameObject cursor = With<MouseScript>(Art("cursor", "cursor"), s => { });
		GameObject background = With<BackgroundScript>(Art("background", "background"), s => s.custSkin = skin);
		// Awake, Start and Update run in this order; the prefabs are left out, so they neither
		// update nor collide.
		return new[] { background, controller, score, scoreShadow, notes, notesShadow, keyboard, cursor };
	}

	/// <summary>
	/// Each builder runs afresh at every Load, so a scene is new on each visit; registering a name
	/// again replaces it, so this can be called more than once.
	/// </summary>
	public static void RegisterScenes() {
		GUISkin skin = Blank<GUISkin>("skin");
		Host.Register("TitleScene", () => new[] { With<TitleSceneScript>(new GameObject("title"), s => s.gskin = skin) });
		Host.Register("HowToScene", () => new[] { With<HowToSceneScript>(Text("manPages"), s => s.gskin = skin) });
		Host.Register("CreditsScene", () => new[] { With<CreditsSceneScript>(new GameObject("credits"), s => s.gskin = skin) });
		Host.Register("DeathScene", () => new[] { With<DeathSceneScript>(new GameObject("gameOver"), s => s.gskin = skin) });
		Host.Register("GameScene", () => GameScene(skin));
	}

	/// <summary>
	/// Prints the last frame's drawing, each text on one line with its newlines escaped, and each
	/// sprite at two decimals; sounds are cleared after printing, so each is reported once.
	/// </summary>
	static void Look() {
		Console.WriteLine(Host.scene + " at " + Time.time.ToString("0.00") + " s");
		Host.drawn.ForEach(Console.WriteLine);
		foreach (GameObject go in Host.objects) {
			GUIText text = go.GetComponent<GUIText>();
			SpriteRenderer art = go.GetComponent<SpriteRenderer>();
			Vector3 p = go.transform.position;
			if (text != null)
				Console.WriteLine("text " + go.name + ": " + (text.text ?? "").Replace("\n", "\\n"));
			if (art != null && art.sprite != null)
				Console.WriteLine("sprite " + go.name + " (" + art.sprite.name + ") at " + p.x.ToString("0.00") + ", " + p.y.ToString("0.00"));
		}
		Host.sounds.ForEach(s => Console.WriteLine("sound " + s));
		Host.sounds.Clear();
	}

	public static void Main() {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		RegisterScenes();
		Host.Load("TitleScene");
		// This frame runs the title's Start and OnGUI, so its buttons exist before the first
		// command.
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
			// The command is the first word plus the count of numbers after it, e.g. click 512 284
			// gives click 2 and wait 0.5 runs 30 frames; an empty line or a word that is not a
			// number gives the help.
			string command = words.Length == 0 || n.Any(float.IsNaN) ? "" : words[0] + " " + n.Length;
			if (command == "move 2")
				Host.Move(n[0], n[1]);
			else if (command == "click 2")
				Host.Click(n[0], n[1]);
			else if (command == "wait 1")
				Host.Run(n[0]);
			else if (command == "look 0")
				Look();
			else
				Console.WriteLine("commands: move X Y, click X Y, wait S, look");
		}
	}
}
