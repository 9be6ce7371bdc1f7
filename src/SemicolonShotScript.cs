using UnityEngine;

public class SemicolonShotScript : MonoBehaviour {
	
	public GameObject semicolonShotPrefab; //shot object
	public Sprite dddBombPic; //replacement graphic for the DDD bomb
	
	public float speed;	//speed of the shot
	public float screenTop;	//top of the screen (y-axis)
	public Sprite[] type; //array to hold each semicolon type sprite
	public static int atAngle;	//static int to hold what angle a shot should fire at
	public int locAngle;		//local int to remember the shot's firing angle
	
	public void InitVars(){ //variable initialization
		speed = 8;
		screenTop = 5;
	}
	
	public void Awake(){
		InitVars(); //initialize variables
		
		// Runs in Awake so the bomb changes below override the random sprite before the first
		// frame.
		GetComponent<SpriteRenderer>().sprite = type[Random.Range(0, type.Length)]; //choose a semicolon type at random
		// Every path that destroys a shot must lower numShots again or the shot limit stays used
		// up.
		ControllerScript.numShots++; //keep track of how many shots have been fired
		if (atAngle != 0) //if the static angle is different...
			locAngle = atAngle; //activate the turning angle
		
		if (ControllerScript.specialDDDShotLeft != 0) { //If this is an empowered shot...
			GetComponent<SpriteRenderer>().sprite = dddBombPic; //change the picture...
			BoxCollider2D box = GetComponent<BoxCollider2D>();
			Vector2 size = box.size;
			size.x = 4.1f;	//change the size of the collider...
			size.y = 1.4f;		//^
			box.size = size;
			speed = 5;				//change the speed...
			gameObject.tag = "bomb";	//and change the tag of this shot.
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		moveSemicolon();
	}
	
	public void OnTriggerEnter2D(Collider2D col) {
		// Bombs carry on through bugs; BugScript does the kill.
		if(gameObject.CompareTag ("bomb")) //if you're a bomb...
			return;
			
		if(col.gameObject.CompareTag ("bug") && ControllerScript.specialBranchShotLeft == 0) { //if the shot hits a bug and the empowered binary shot count has reached zero...
			ControllerScript.numShots--;
			Destroy(gameObject);
		} else if (col.gameObject.CompareTag ("bug") && ControllerScript.specialBranchShotLeft != 0){ //if there are empowered binary shots left
			// The 1 and -1 are read by the new shots' Awake; reset to 0 afterwards so ordinary
			// shots fly straight.
			atAngle = 1; //set the firing angle; increments of 1 default turn 30 degrees while moving
			Vector3 temp = transform.position; //set a temp vector to this shot's position
			temp.y = temp.y + 1.5f; //offset the initial instantiations by a bit (1.5 upwards)
			temp.x = temp.x + 0.5f; //and 0.5 to the right
			Instantiate (semicolonShotPrefab, temp, Quaternion.Euler(0,0,-45)); //launch a shot at the right angle
			atAngle = -1; //do the same thing for the left angle
			// Two steps of 0.5 put the left shot 0.5 left of the hit, mirroring the right one.
			temp.x = temp.x - 0.5f; //with an offset of 1 to the left
			temp.x = temp.x - 0.5f;
			Instantiate (semicolonShotPrefab, temp, Quaternion.Euler(0,0,45)); //and the left angle
			atAngle = 0; //reset firing angle
			ControllerScript.numShots--; //update the shot variable
			Destroy(gameObject);
		}
	}
	
	public void moveSemicolon(){	//move the project
		Vector3 pos = transform.position;
		pos.y += speed * Time.deltaTime;
		transform.position = pos;
		// Only split shots are rotated, so plain shots move straight up.
		if (transform.rotation != Quaternion.identity) { //if the rotation is not at it's default value...
			// Sideways speed is 0.3 of forward speed: 2.4 units/s for a normal shot.
			pos.x += locAngle*0.3f*speed*Time.deltaTime; //move left or right (via mathemagics (: )
			pos.y += 0.1f*speed*Time.deltaTime; //and offset the movement time a little for good measure.
			transform.position = pos;
		}
        if (transform.position.y > screenTop) { //if the shot has reached the top of the screen...
			ControllerScript.numShots--; //update the shot control variable
			Destroy(gameObject); //and destroy this shot.
		}
	}
	public void Main () {

	}
}
