/*
 * Help screen that pages through four fixed texts. Start fills the page array, and OnGUI shows the
 * page at current on this object's GUIText, with a menu button and back or next buttons only where
 * a neighbouring page exists.
 */
using UnityEngine;

public class HowToSceneScript : MonoBehaviour {
	
	public GUISkin gskin;
	public string[] textPages;
	public int current = 0;
	
	/// <summary>
	/// The game scene hides the cursor, so it is turned back on here.
	/// </summary>
	public void Start () {
		Screen.SetResolution(1024,768,false);
		Screen.showCursor = true;
		
		// Four pages; current indexes this array, so back and next below must keep it within 0..3.
		textPages = new string[4];
		
		textPages[0] = "man pages (1/4)\n" +
			"\n" +
			"It's 2:47 am and you're stuck in the Linux \n" +
			"Lab trying to get that project done before \n" +
			"it's due tomorrow. But, naturally, you just \n" +
			"keep running into bugs. So what do you \n" +
			"decide to do? \n" +
			"\n" +
			"The obvious choice!\n" +
			"\n" +
			"You make an entire video game about \n" +
			"debugging, just so you can take your \n" +
			"frustrations out by shooting them annoying \n" +
			"bugs, of course!\n" +
			"\n" +
			"Obviously, then, your goal is to shoot all \n" +
			"the bugs before they can crash your program \n" +
			"entirely!";
		
		textPages[1] = "man pages (2/4)\n" +
			"\n" +
			"Being the syntax-color-loving person you \n" +
			"are, you even color-coded your bugs so that \n" +
			"the easiest ones to solve were purple, and \n" +
			"increase in difficulty to red. \n" +
			"\n" +
			"Of course, to solve a difficult one, you  \n" +
			"have to steadily chip away at it, making it \n" +
			"easier and easier to solve, before you can \n" +
			"be rid of it.\n" +
			"\n" +
			"But watch out! The easier the bug is, the \n" +
			"easier it is for it to slip right on by you!";
		
		textPages[2] = "man pages (3/4)\n" +
			"\n" +
			"As you're solving those bugs, however, don't \n" +
			"forget all the important stuff you've \n" +
			"learned in your earlier classes; heck, \n" +
			"remembering some may even help you out by \n" +
			"giving you a temporary boost! For instance:\n" +
			"\n" +
			"CS111 - Python bomb: slow but powerful\n" +
			"CS173 - C++ run speed: fast fire rate\n" +
			"CS271 - Binary Tree: shots split on contact\n" +
			"CS281 - Computer Repair: get a life back\n" +
			"\n" +
			"And hey, maybe if you shoot enough bugs, \n" +
			"you'll remember how to use those pesky GNU \n" +
			"and DDD debuggers and debug even faster!";
		
		textPages[3] = "man pages (4/4)\n" +
			"\n" +
			"Well, I think that's about it!\n" +
			"\n" +
			"Good luck in all your debugging adventures!\n" +
			"\n" +
			"I'll be right over here if you need me...\n" +
			"\n" +
			"But I'll be very fast asleep...\n" +
			"\n" +
			"So don't need me.\n" +
			"\n" +
			"Now stop procrastinating and go debug!\n" +
			"\n" +
			"Shoo!";
	}

	public void OnGUI () {	
		
		GUI.skin = gskin;
		
		// Reassigned on every GUI pass, so a back or next click shows the new page on the next
		// pass.
		guiText.text = textPages[current];
		
		
		// Centred along the bottom edge and shown on every page.
		if (GUI.Button (new Rect (Screen.width/2-150,Screen.height-120,300,100), "menu")){
			Application.LoadLevel("TitleScene");
		}
		
		// Back is hidden on the first page, so current never drops below 0.
		if (current > 0) {
			if (GUI.Button (new Rect (20,Screen.height-120,300,100), "back")){
				current--;
			}
		}
		
		// Next is hidden on the last page; on page 4/4 (index 3) only back and menu appear.
		if (current < textPages.Length-1) {
			if (GUI.Button (new Rect (Screen.width-320,Screen.height-120,300,100), "next")){
				current++;
			}
		}
	}
	
	public void Update () {
	
	}
	
	public void Main () {
	}
}
