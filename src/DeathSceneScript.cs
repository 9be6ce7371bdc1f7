/*
 * Game-over screen: restores the 1024x768 window and the cursor, and its one button loads the
 * title scene to start over.
 */
using UnityEngine;

public class DeathSceneScript : MonoBehaviour {
	
	public GUISkin gskin;
	
	public void Start () {
		Screen.SetResolution(1024,768,false);
		Screen.showCursor = true;
	}

	public void OnGUI () {	
	
		GUI.skin = gskin;
		
		if (GUI.Button (new Rect (Screen.width/2-150,Screen.height/2+100,300,100), "Recompile?")){
			Application.LoadLevel("TitleScene");
		}
	}
	
	public void Update () {
	
	}
	
	public void Main () {
	}
}
