using UnityEngine;

public class PowerupScript : MonoBehaviour {
	
	public Sprite[] possibles;
	public GameObject border;
	
	public int chosenBook;
	public AudioClip fixComputer, powerupCollect;
	
	public float speed;
	public float screenBottom;
	
	public void initVars(){
		speed = 3;
		screenBottom = -5;
	}

	// Use this for initialization
	public void Start () {
		initVars();
		// Int Random.Range excludes the top, so every sprite index can come up; cases 0..3 assume
		// four books.
		chosenBook = Random.Range (0, possibles.Length);
		GetComponent<SpriteRenderer>().sprite = possibles[chosenBook];
		border.GetComponentInChildren<SpriteRenderer>().sprite = possibles[chosenBook];
	}
	
	// Update is called once per frame
	void Update () {
		moveBook();
	}
	public void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.CompareTag ("keyboard")) {
			switch (chosenBook){
				case 0: //python
					AudioSource.PlayClipAtPoint(powerupCollect, transform.position);
					ControllerScript.specialDDDShotLeft = 5;
					ControllerScript.noteText = "CS111 Complete!\nPython Bombs Remaining: " + ControllerScript.specialDDDShotLeft;
					break;
				case 1: //c++
					AudioSource.PlayClipAtPoint(powerupCollect, transform.position);
					ControllerScript.limitShots = false;
					// Picking up again restarts the 10 second window instead of adding to it.
					ControllerScript.timeStart = Time.time + 10; //appends 10 seconds
					ControllerScript.timeRemaining = 10;
					ControllerScript.noteText = "CS173 Complete!\nUnlimited Fire Rate Remaining: " + Mathf.FloorToInt(ControllerScript.timeRemaining);
					break;
				case 2: //binary trees
					AudioSource.PlayClipAtPoint(powerupCollect, transform.position);
					ControllerScript.specialBranchShotLeft = 6; //sets the number of binary shots
					ControllerScript.noteText = "CS271 Complete!\nBinary Trees Remaining: " + (ControllerScript.specialBranchShotLeft-1);
					break;
				case 3: //computer repair
					// At full health the repair gives 2000 points instead of a laptop.
					if (ControllerScript.laptopsRemaining >= ControllerScript.laptopNumber) { //if all laptops are remaining...
						ControllerScript.score += 2000; //give a lot of bonus points
						AudioSource.PlayClipAtPoint(powerupCollect, transform.position);
						ControllerScript.noteText = "CS281 Complete!\n+2000 Score!";
					} else { //otherwise...
						ControllerScript.laptopsRemaining += 1; //give back a life
						AudioSource.PlayClipAtPoint(fixComputer, transform.position);
						ControllerScript.noteText = "CS281 Complete!\nComputer Repaired!";
					}
					break;
			}
			
			// Cleared on pickup and on falling off, so spawning starts again either way.
			ControllerScript.powerupVisible = false; //re-enable powerup generation
			Destroy(gameObject);
		}	
	}
	
	public void moveBook() {
		Vector3 pos = transform.position;
		pos.y -= speed * Time.deltaTime; //move the object towards the bottom of the screen
		transform.position = pos;
        if (transform.position.y < screenBottom) { //when the object reaches the bottom...
			ControllerScript.powerupVisible = false; //re-enable powerup generation
			Destroy(gameObject); //destroy this object
		}
	}
	
	public void Main () {
	}
}
