/*
 * Title menu: shows the cursor at 1024x768 and draws three stacked buttons that load the game,
 * help and credits scenes.
 */
using UnityEngine;

public class TitleSceneScript : MonoBehaviour {
	
	public GUISkin gskin;
	
	public void Start () {
		Screen.showCursor = true; //shows the mouse cursor
		Screen.SetResolution(1024,768,false); //sets the screen size to 1024x768
	}

	public void OnGUI () {	
		
		GUI.skin = gskin;
		
		// Buttons sit 100 pixels apart below the screen centre, each 300 wide and centred
		// horizontally.
		if (GUI.Button (new Rect (Screen.width/2-150,Screen.height/2+50,300,100), "Compile!")){
			Application.LoadLevel("GameScene");
		}
		
		
		if (GUI.Button (new Rect (Screen.width/2-150,Screen.height/2+150,300,100), "man pages")){
			Application.LoadLevel("HowToScene");
		}
		
		if (GUI.Button (new Rect (Screen.width/2-150,Screen.height/2+250,300,100), "Credits")){
			Application.LoadLevel("CreditsScene");
		}
	}
	
	public void Update () {
	
	}
	
	public void Main () {
	}
}
