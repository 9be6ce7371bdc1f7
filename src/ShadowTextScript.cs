using UnityEngine;

public class ShadowTextScript : MonoBehaviour {
	
	public GameObject shadowText;	//Outdated drop shadow thing
	
	// Use this for initialization
	void Start () {
		
		//These are checks to make the object work in case it requires a different font or something.
		shadowText.guiText.anchor = guiText.anchor;
		// Copied once at start; later changes to the source style are not mirrored.
		shadowText.guiText.alignment = guiText.alignment;
		shadowText.guiText.font = guiText.font;
		shadowText.guiText.fontStyle = guiText.fontStyle;
	}
	
	// Update is called once per frame
	void Update () {
		// Text is copied every frame so the shadow follows score and notification changes.
		shadowText.guiText.text = guiText.text; //update the drop shadow
	}
	public void Main () {

	}
}
