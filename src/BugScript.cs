/*
 * Drives one falling bug. Start picks a colour index from 0 up to the shared difficulty and loads
 * that colour's sprite and speed. Each semicolon hit lowers the index by one and reloads both, and
 * an index below zero kills the bug for points. A bug that falls past the bottom costs one of the
 * shared laptops instead.
 */
using UnityEngine;

[System.Serializable]
public enum BUGS {
	PURPLE,
	BLUE,
	GREEN,
	YELLOW,
	ORANGE,
	RED
}
public class BugScript : MonoBehaviour {
	
	public Sprite[] bug;
	public int chosenBug;
	public float speed;
	public int initialChosen;
	public AudioClip bugSquish;
	public AudioClip breakComputer;
	public float[] BugSpeeds;
	public int[] BugScores;
	public float screenBottom;
	
	public void InitVars(){
		// Both tables follow the BUGS order: purple is fastest at 3 and worth 100, and red is
		// slowest at 0.5 and worth 600.
		BugSpeeds = new float[6] {3, 2.5f, 2, 1.5f, 1, 0.5f};
		BugScores = new int[6] {100, 200, 300, 400, 500, 600};
		screenBottom = -5;
	}

	public void Awake() {
		InitVars();
	}
	
	// Use this for initialization
	void Start () {
		Quaternion rot = transform.rotation;
		rot.z = 180;
		transform.rotation = rot;
		// The int form of Random.Range excludes its top, so any colour from 0 to difficulty.
		chosenBug = Random.Range(0, (int)ControllerScript.difficulty + 1);
		// Score uses the starting colour, so a red bug worn down to purple still pays 600.
		initialChosen = chosenBug;
		GetComponent<SpriteRenderer>().sprite = bug[chosenBug];
		speed = BugSpeeds[chosenBug];
	}
	
	// Update is called once per frame
	void Update () {
		moveBug();
	}
	public void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.CompareTag("bomb")) {
			// A bomb always takes the below-zero branch, so it kills a bug of any colour outright.
			chosenBug = -1;
			if (chosenBug < 0)
				bugKill();
			else {
				GetComponent<SpriteRenderer>().sprite = bug[chosenBug];
				speed = BugSpeeds[chosenBug];
			}
		}
		
		if (col.gameObject.CompareTag("semicolon")){
			chosenBug--;
			if (chosenBug < 0)
				bugKill();
			else {
				GetComponent<SpriteRenderer>().sprite = bug[chosenBug];
				speed = BugSpeeds[chosenBug];
			}
		}
	}
	
	public void moveBug() {
		Vector3 pos = transform.position;
		pos.y -= speed * Time.deltaTime;
		transform.position = pos;
        if (transform.position.y < screenBottom) {
			AudioSource.PlayClipAtPoint(breakComputer, transform.position);
			ControllerScript.laptopsRemaining--;
			Destroy(gameObject);
		}
	}
	
	public void bugKill() {
		AudioSource.PlayClipAtPoint(bugSquish, gameObject.transform.position);
		ControllerScript.score += BugScores[initialChosen];
		Destroy(gameObject);
	}
	
	public void Main () {

	}
}
