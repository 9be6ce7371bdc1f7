/*
 * Moves the player along the bottom to follow the mouse and fires a semicolon on each click that
 * the shared shot limits allow, spending one charge of any active special powerup per shot.
 */
using UnityEngine;

public class CharacterScript : MonoBehaviour {
	
	public int screenW;
	public int screenH;
	public float scaleX;
	public float scaleY;
	public GameObject semicolonShotPrefab;
	public AudioClip keyboardClick;
	public AudioClip dddbombSound;
	
	public void initVars(){
		screenW = Screen.width;
		screenH = Screen.height;
		scaleX = screenW;
		scaleY = screenH;
	}
	
	// Use this for initialization
	void Start () {
		initVars();
	}
	
	// Update is called once per frame
	void Update () {
		moveToCurrentMousePosition();
		
		if(Input.GetMouseButtonDown (0)) {
			// Fires when unlimited fire is on or when fewer than maxShots shots are on screen.
			if (!ControllerScript.limitShots || ControllerScript.numShots < ControllerScript.maxShots) {
				AudioSource.PlayClipAtPoint(keyboardClick, transform.position);
				shootSemicolon();
			}
		}
	}
	
	public void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.CompareTag ("book"))
			return;
	}
	
	public void moveToCurrentMousePosition(){
		float mx; //6.7f
		mx = Input.mousePosition.x;
		if (mx < 0)		//if less than zero, set it to zero
			mx = 0;
		else if (mx > scaleX)	//if greater than screenW, set it to screenW
			mx = scaleX;
			
		// Maps 0..scaleX to -6.7..6.7; at width 1024, mouse x 768 gives (768-512)/1024*13.4 =
		// 3.35.
		mx -= scaleX*0.5f;
		mx /= scaleX;
		mx *= 13.4f;
		
		Vector3 pos = transform.position;
		pos.x = mx;
		transform.position = pos;
	}
	
	public void shootSemicolon(){
		Vector3 temp = transform.position;
		temp.y = -3.2f;
		// The new shot reads the special counters as it is created, so spawning it before the
		// decrements below lets the last charge still count.
		Instantiate (semicolonShotPrefab, temp, Quaternion.identity);
		
		if (ControllerScript.specialBranchShotLeft != 0) {
			ControllerScript.specialBranchShotLeft--;
			// Shows the counter minus one; on reaching zero this would read -1, so the next line
			// sets 0.
			ControllerScript.noteText = "CS271 Complete!\nBinary Trees Remaining: " + (ControllerScript.specialBranchShotLeft-1);
			if (ControllerScript.specialBranchShotLeft == 0)
				ControllerScript.noteText = "CS271 Complete!\nBinary Trees Remaining: 0";
		}		
		
		
		if (ControllerScript.specialDDDShotLeft != 0) {
			ControllerScript.specialDDDShotLeft--;
			AudioSource.PlayClipAtPoint(dddbombSound, transform.position);
			ControllerScript.noteText = "CS111 Complete!\nPython Bombs Remaining: " + ControllerScript.specialDDDShotLeft;
			if (ControllerScript.specialDDDShotLeft == 0)
				ControllerScript.noteText = "CS111 Complete!\nPython Bombs Remaining: 0";
		}
	}
	
	public void Main () {
	}
}
