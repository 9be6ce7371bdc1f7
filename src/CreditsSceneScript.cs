using UnityEngine;

public class CreditsSceneScript : MonoBehaviour {
	
	public GUISkin gskin;
	public int current = 0;
	
	public void Start () {
		Screen.showCursor = true; //shows the mouse cursor
		Screen.SetResolution(1024,768,false); //sets the screen size to 1024x768
	}

	public void OnGUI () {	
		
		GUI.skin = gskin;
		
		// The button sits centred 150 px either side of the middle and 120 px up from the bottom,
		// so it stays on screen at any resolution taller than 120 px.
		if (GUI.Button (new Rect (Screen.width/2-150,Screen.height-120,300,100), "menu")){
			Application.LoadLevel("TitleScene");
		}
	}
	
	public void Update () {
	
	}
	
	public void Main () {
	}
}
