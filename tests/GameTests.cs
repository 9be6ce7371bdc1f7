/*
 * Plays the game through the scenes that Program registers, driving Host frame by frame with mouse
 * moves and clicks in pixels from the bottom-left. Every test starts through Title, which reloads
 * the scenes. The tests read scripts' fields, GUI texts, what the last OnGUI drew and which sounds
 * played. Some tests set script fields, such as a bug's kind or a book's pick, to fix outcomes
 * that would otherwise be random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job played through the scenes that example/ builds, with mouse moves, clicks and frames.
public class GameTests {

	/// <summary>
	/// Takes the first T on each live object; prefabs are never in Host.objects, so they are not
	/// counted.
	/// </summary>
	static List<T> All<T>() where T : Component {
		return Host.objects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();
	}

	/// <summary>
	/// Throws unless exactly one live object has this name.
	/// </summary>
	static string Text(string name) {
		return Host.objects.Single(g => g.name == name).guiText.text;
	}

	/// <summary>
	/// Counts entries from the last frame's OnGUI, e.g. Drawn("laptopOn") is the number of laptops
	/// still shown.
	/// </summary>
	static int Drawn(string part) {
		return Host.drawn.Count(d => d.Contains(part));
	}

	/// <summary>
	/// Loading clears what was drawn but not the sounds, so the sounds are cleared here; the frame
	/// runs the title's Start and OnGUI before the first click.
	/// </summary>
	static void Title() {
		Program.RegisterScenes();
		Host.sounds.Clear();
		Host.Load("TitleScene");
		Host.Frame();
	}

	// Compile! on the title screen.
	static ControllerScript Play() {
		// The scene loads at the end of the click's frame, so the controller comes back awake but
		// before any game Start or Update has run.
		Title();
		Host.Click(512, 284);
		return All<ControllerScript>().Single();
	}

	// The mouse's x that puts the keyboard at world x.
	static float MouseX(float x) {
		// By the keyboard test's own numbers, mouse 0, 512 and 1024 give -6.7, 0 and 6.7, so world
		// x 0 gives 512.
		return (x / 13.4f + 0.5f) * 1024;
	}

	static void Shoot(float x) {
		Host.Click(MouseX(x), 100);
	}

	static void Until(Func<bool> done, float seconds) {
		// Runs at most seconds times 60 frames and stops early once done; it never fails, so
		// callers assert afterwards.
		for (int n = 0; n < seconds * 60 && !done(); n++)
			Host.Frame();
	}

	[Fact]
	public void Title_buttons_load_their_scenes() {
		Title();
		// x 100 is outside every button, so the scene stays.
		Host.Click(100, 284);
		Assert.Equal("TitleScene", Host.scene);
		foreach ((float y, string scene) in new[] { (284f, "GameScene"), (184f, "HowToScene"), (84f, "CreditsScene") }) {
			Title();
			Host.Click(512, y);
			Assert.Equal(scene, Host.scene);
		}
	}

	[Fact]
	public void Man_pages_step_through_four_pages_and_back_to_the_menu() {
		Title();
		Host.Click(512, 184);
		// One more frame runs the new scene's Start and Update before the text is read.
		Host.Frame();
		Assert.StartsWith("man pages (1/4)\n", Text("manPages"));
		Assert.Equal(0, Drawn("\"back\""));
		for (int page = 2; page <= 4; page++) {
			// At height 70, x 854 is the next button, 170 the back button and 512 the menu button.
			Host.Click(854, 70);
			Host.Frame();
			Assert.StartsWith("man pages (" + page + "/4)\n", Text("manPages"));
		}
		Assert.Equal(0, Drawn("\"next\""));
		Host.Click(170, 70);
		Host.Frame();
		Assert.StartsWith("man pages (3/4)\n", Text("manPages"));
		Host.Click(512, 70);
		Assert.Equal("TitleScene", Host.scene);
	}

	[Fact]
	public void Credits_and_game_over_go_back_to_the_title() {
		Title();
		Host.Click(512, 84);
		Host.Click(512, 70);
		Assert.Equal("TitleScene", Host.scene);
		Host.Load("DeathScene");
		Host.Click(512, 234);
		Assert.Equal("TitleScene", Host.scene);
	}

	[Fact]
	public void Keyboard_follows_the_mouse_and_a_shot_kills_a_purple_bug() {
		Play();
		Transform keyboard = All<CharacterScript>().Single().transform;
		foreach ((float mouse, float x) in new[] { (512f, 0f), (1024f, 6.7f), (0f, -6.7f) }) {
			Host.Move(mouse, 100);
			Host.Frame();
			Assert.Equal(x, keyboard.position.x, 3);
		}
		Host.Run(2.05f);
		BugScript bug = All<BugScript>().Single();
		Assert.Equal((int)BUGS.PURPLE, bug.chosenBug);
		Shoot(bug.transform.position.x);
		// The second click adds no shot, because at the start only one may be in the air.
		Shoot(bug.transform.position.x);
		Assert.Single(All<SemicolonShotScript>());
		Until(() => ControllerScript.score > 0, 1);
		// One more frame lets the score text catch up with the score.
		Host.Frame();
		Assert.Equal(100, ControllerScript.score);
		Assert.Equal("score\n100", Text("score"));
		Assert.Equal("score\n100", Text("scoreShadow"));
		Assert.Contains("bugSquish", Host.sounds);
	}

	[Fact]
	public void Bugs_come_every_1_2_s_from_2_s_and_break_laptops_until_game_over() {
		Play().powerupChance = 0;
		Host.Run(1.95f);
		Assert.Empty(All<BugScript>());
		// There is one bug just after 2 s and a second just after 3.2 s.
		Host.Run(0.1f);
		Assert.Single(All<BugScript>());
		Host.Run(1.1f);
		Assert.Single(All<BugScript>());
		Host.Run(0.1f);
		Assert.Equal(2, All<BugScript>().Count);
		// Each broken laptop turns one laptopOn into laptopOff; after four, the death scene is
		// expected within 2 s.
		for (int lost = 1; lost <= 4; lost++) {
			Until(() => Drawn("laptopOff") == lost, 3);
			Assert.Equal(5 - lost, Drawn("laptopOn"));
		}
		Until(() => Host.scene == "DeathScene", 2);
		Assert.Equal("DeathScene", Host.scene);
	}

	[Fact]
	public void Blue_bug_takes_two_hits_turning_purple_and_pays_200() {
		Play().powerupChance = 0;
		Host.Run(2.05f);
		BugScript bug = All<BugScript>().Single();
		// Forces a blue bug and its speed in place of the random pick.
		bug.chosenBug = bug.initialChosen = (int)BUGS.BLUE;
		bug.speed = bug.BugSpeeds[bug.chosenBug];
		Shoot(bug.transform.position.x);
		// The first hit turns it purple at speed BugSpeeds[0] and pays nothing.
		Until(() => bug.chosenBug != (int)BUGS.BLUE, 1);
		Assert.Equal((int)BUGS.PURPLE, bug.chosenBug);
		Assert.Equal("purple", bug.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(bug.BugSpeeds[0], bug.speed);
		Assert.Equal(0, ControllerScript.score);
		Shoot(bug.transform.position.x);
		Until(() => ControllerScript.score > 0, 1);
		Assert.Equal(200, ControllerScript.score);
	}

	[Fact]
	public void Shot_limit_rises_to_3_at_1500_and_5_at_5000() {
		Play();
		foreach ((int before, int score, int limit, string note) in new[] { (500, 1500, 3, "GNU Debugger unlocked:\nDebug rate increased!"), (3000, 5000, 5, "DDD Debugger unlocked:\nDebug rate maximized!") }) {
			// The score stays below the threshold for one frame, then jumps over it, so the
			// crossing is seen.
			ControllerScript.score = before;
			Host.Frame();
			ControllerScript.score = score;
			Host.Run(0.1f);
			Assert.Equal(note, Text("notifications"));
			// limit + 1 clicks leave exactly limit shots, and the shots are waited out before the
			// next threshold.
			for (int n = 0; n <= limit; n++)
				Host.Click(512, 100);
			Assert.Equal(limit, All<SemicolonShotScript>().Count);
			Until(() => All<SemicolonShotScript>().Count == 0, 2);
		}
	}

	// A game whose first book falls at 5 s, one a second after while none is falling, and whose bugs come from bugDelay.
	static void Books(float bugDelay) {
		ControllerScript controller = Play();
		// A delay of 1000 keeps bugs away; 7 brings the first bug after the first book is caught.
		controller.startDelay = bugDelay;
		controller.powerupChance = 100;
	}

	static PowerupScript NextBook() {
		Until(() => All<PowerupScript>().Count > 0, 6);
		// One more frame runs the new book's Start before the test reads it or overwrites its
		// pick.
		Host.Frame();
		return All<PowerupScript>().Single();
	}

	// The keyboard catches the next book, picked as chosen.
	static void Catch(int chosen) {
		PowerupScript book = NextBook();
		book.chosenBook = chosen;
		Host.Move(MouseX(book.transform.position.x), 100);
		Until(() => !Host.objects.Contains(book.gameObject), 4);
		Host.Frame();
	}

	[Fact]
	public void Python_book_gives_five_bombs_that_kill_any_bug_in_one_hit() {
		Books(7);
		Catch(0);
		Assert.Equal("CS111 Complete!\nPython Bombs Remaining: 5", Text("notifications"));
		BugScript bug = All<BugScript>().Single();
		bug.chosenBug = bug.initialChosen = (int)BUGS.RED;
		for (int shot = 1; shot <= 6; shot++) {
			// Each shot waits until no shot is in the air and aims at the lowest bug, or at 0 when
			// there is none; the first five leave as bombs and the sixth as a semicolon.
			Until(() => All<SemicolonShotScript>().Count == 0, 3);
			BugScript low = All<BugScript>().OrderBy(b => b.transform.position.y).FirstOrDefault();
			Shoot(low == null ? 0 : low.transform.position.x);
			Assert.Equal(shot <= 5 ? "bomb" : "semicolon", All<SemicolonShotScript>().Single().gameObject.tag);
			if (shot == 1) {
				Until(() => ControllerScript.score > 0, 2);
				// A bomb kills the red bug at once, for 600.
				Assert.Equal(600, ControllerScript.score);
				Assert.Equal("CS111 Complete!\nPython Bombs Remaining: 4", Text("notifications"));
			}
		}
	}

	[Fact]
	public void Cpp_book_lifts_the_shot_limit_for_10_s() {
		Books(1000);
		Catch(1);
		// Three shots fly at once, above the usual limit, while the book lasts; after 10 s only
		// one is allowed again.
		for (int n = 0; n < 3; n++)
			Host.Click(512, 100);
		Assert.Equal(3, All<SemicolonShotScript>().Count);
		Host.Run(10);
		Host.Click(512, 100);
		Host.Click(512, 100);
		Assert.Single(All<SemicolonShotScript>());
		Assert.Equal("CS173 Complete!\nUnlimited Fire Rate Remaining: 0", Text("notifications"));
	}

	[Fact]
	public void Binary_tree_book_splits_a_shot_that_hits_a_bug() {
		Books(7);
		Catch(2);
		float x = All<BugScript>().Single().transform.position.x;
		Shoot(x);
		// The hit pays 100 and splits the shot into two that part left and right by more than 0.5
		// within 0.2 s.
		Until(() => All<SemicolonShotScript>().Count == 2, 2);
		List<SemicolonShotScript> split = All<SemicolonShotScript>();
		Assert.Equal(100, ControllerScript.score);
		Host.Run(0.2f);
		Assert.Contains(split, s => s.transform.position.x > x + 0.5f);
		Assert.Contains(split, s => s.transform.position.x < x - 0.5f);
		Assert.Equal("CS271 Complete!\nBinary Trees Remaining: 4", Text("notifications"));
	}

	[Fact]
	public void Repair_book_gives_2000_at_full_health_else_a_laptop() {
		Books(1000);
		Catch(3);
		// At full health, starting from 0, the repair pays 2000 points.
		Assert.Equal(2000, ControllerScript.score);
		Assert.Contains("powerupCollect", Host.sounds);
		// With one laptop down, the next repair shows four laptops again.
		ControllerScript.laptopsRemaining = 3;
		Catch(3);
		Assert.Equal(4, Drawn("laptopOn"));
		Assert.Equal("CS281 Complete!\nComputer Repaired!", Text("notifications"));
		Assert.Contains("fixComputer", Host.sounds);
	}

	[Fact]
	public void Book_that_falls_past_lets_another_fall() {
		Books(1000);
		PowerupScript book = NextBook();
		// Sends the keyboard to the far side so the book is missed; it leaves below y -5 and
		// another book follows.
		Host.Move(book.transform.position.x > 0 ? 0 : 1024, 100);
		Until(() => !Host.objects.Contains(book.gameObject), 4);
		Assert.True(book.transform.position.y < -5);
		Assert.NotSame(book, NextBook());
	}

	[Fact]
	public void Cursor_follows_the_mouse_and_the_background_drifts_up() {
		Play();
		Transform cursor = All<MouseScript>().Single().transform, background = All<BackgroundScript>().Single().transform;
		Host.Move(256, 192);
		Host.Frame();
		// Mouse 256, 192 is a quarter of the way across and up, giving -3.35 and -2.5, so the view
		// is 13.4 wide and 10 high.
		Assert.Equal(-3.35, cursor.position.x, 3);
		Assert.Equal(-2.5, cursor.position.y, 3);
		float y = background.position.y;
		Host.Run(1);
		// The background rises 0.003 over one second of 60 frames.
		Assert.Equal(0.003, background.position.y - y, 5);
	}
}
