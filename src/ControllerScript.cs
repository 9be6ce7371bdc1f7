using UnityEngine;

public class ControllerScript : MonoBehaviour {

	public GameObject bug, scoreCounter, powerup; //object variables
	public Texture2D laptopOnTexture, laptopOffTexture; //Textures for the laptop health indicators
	public GameObject notifications; //notification object variable
	//bug things
	public float bugGenerationRate; //how long to wait before generating a new bug
	public float startDelay; //how long to wait at the start before generating a bug
	/// <summary>
	/// Static so bugs, shots and books can change it without a reference; InitVars resets it on
	/// each load of the game scene.
	/// </summary>
	public static int score = 0; //variable for accumulated points
	public static float difficulty = 0; //variable for the current difficulty, used primarily to enable/disable different types of bugs
	public int[] diffThreshBugColor; //score amounts to get to the difficulty thresholds
	public int[] diffThreshShotAmount; //score amounts to upgrade the number of shots at once
	//health indicator things
	public float laptopWidth;			//width of the indicator image
	public float laptopHeight;			//height of the indicator image
	public float laptopShadowOffset;		//offset of the drop shadow (unused)
	public float laptopSpacing;			//spacing between laptops
	public static int laptopNumber;			//total number of laptops
	public static float laptopsRemaining;		//number of laptops still functional
	//shot things
	public static int maxShots;		//maximum number of shots allowed to be on-screen as once
	public static int numShots = 0;		//number of shots currently on-screen
	public static bool limitShots;	//limits the number of shots on screen to maxShots
	public static int specialBranchShotLeft = 0;	//variable for ".branch" powerup
	public static int specialDDDShotLeft = 0;		//variable for "DDD Bomb" powerup
	//powerup things
	public bool canPowerup;		//controls whether a powerup can spawn or not
	public int powerupChance;		//effictively a percentage (0-100) chance for a powerup to drop
	public static bool powerupVisible = false; //if true this disables powerup generation and drops
	public static float timeRemaining;	//float to use to count time remaining for timed powerups
	public static float timeStart;		//float to use to count time remaining for timed powerups
	public static string noteText;		//string to use to change notification text
	
	public void InitVars(){ //This initializes variables for use elsewhere at load-time.
		bugGenerationRate = 1.2f;
		startDelay = 2f;
		score = 0;
		difficulty = 0;
		diffThreshBugColor = new int [5] {500, 1500, 3000, 5000, 7500};
		// Repeated values let maxShots grow twice at 1500 and twice at 5000, since difficulty only
		// moves on through diffThreshBugColor.
		diffThreshShotAmount = new int [5] {1500, 1500, 5000, 5000, 10000};
		laptopWidth = 100f;
		laptopHeight = 100f;
		laptopShadowOffset = 2f;
		laptopSpacing = 10f;
		laptopNumber = 5;
		// Float so GUI comparisons against n work; a bug reaching bottom lowers it by 1.
		laptopsRemaining = laptopNumber;
		maxShots = 1;
		numShots = 0;
		limitShots = true;
		specialBranchShotLeft = 0;
		specialDDDShotLeft = 0;
		canPowerup = true;
		powerupChance = 15;
		powerupVisible = false;
	}

	public void Awake(){
		InitVars(); //Initialize the variables
		
		Screen.showCursor = false; //hides the mouse cursor
		Screen.SetResolution(1024,768,false); //sets the screen size to 1024x768
		SemicolonShotScript.atAngle = 0; //sets the default launch angle of a shot (0 degree)
	}

	// Use this for initialization
	void Start () {
		InvokeRepeating("CreateBug", startDelay, bugGenerationRate); //invoke the CreateBug() method after an initial delay 
		//                                             |to  repeat    with interval that of bugGenerationRate, 
		//run the ConsiderPowerup() method after a 5 |sec delay, then repeat every 1 second
		InvokeRepeating("ConsiderPowerup", 5, 1);	
	}
	
	void OnGUI (){
		// Group width 5*(100+10) = 550 px holds all laptop icons in a row.
		GUI.BeginGroup(new Rect(20,20, ((laptopWidth+laptopSpacing)*laptopNumber) , laptopHeight)); //Create a group to contain the laptop indicators.
		for (int n=0; n<laptopNumber; n++) { //FOR each laptopNumber (5) loops... 
			if (n < laptopsRemaining) //if there are remaining lives, draw the corresponding number of full-health indicators.
				GUI.DrawTexture(new Rect((n*laptopWidth)+(n*laptopSpacing), 0, laptopWidth, laptopHeight),laptopOnTexture);
			else //otherwise, for the missing icons, draw the full-off icons instead.
				GUI.DrawTexture(new Rect((n*laptopWidth)+(n*laptopSpacing), 0, laptopWidth, laptopHeight),laptopOffTexture);
		}
			
		GUI.EndGroup(); //end the group.
    }
	
	void Update () {		//run with each frame
		UpdateScore(); //update the score guiText
		CheckDeath(); //check for game over state
		if (!limitShots) //if we're not limited to a certain shot count...
			UpdateTimer(); //update the timer for the .timeout (C++) powerup
		// Powerups only spawn when no timed, branch or bomb effect is running and no book is
		// falling.
		canPowerup = (limitShots && specialBranchShotLeft == 0 && specialDDDShotLeft == 0 && !powerupVisible); //if there are powerups left do not allow a new powerup
		notifications.guiText.text = noteText; //update the notification text
	}
	
	void UpdateTimer(){ //update the timer
		timeRemaining = timeStart - Time.time;
		// timeStart is an absolute Time.time set on pickup, so this counts down from 10.
		noteText = "CS173 Complete!\nUnlimited Fire Rate Remaining: " + Mathf.FloorToInt(timeRemaining);
		if (timeRemaining < 0){ //power it down when no time remains
			limitShots = true;
			noteText = "CS173 Complete!\nUnlimited Fire Rate Remaining: 0";
		}
	}
	
	void ConsiderPowerup(){ //roll the dice for a powerup to appear
		// Random.Range with ints excludes 100, giving 1..99; with chance 15 that is 15 in 99 per
		// second.
		if (canPowerup && Random.Range(1,100) <= powerupChance) { //if the powerup is allowed and the dice roll is less than the chance of a powerup
			powerupVisible = true; //hide further powerups
			Instantiate (powerup, new Vector3(Random.Range(-6.5f,6.5f),5f,0) , Quaternion.identity); //instantiate the powerup object
		}
	}
	
	void CreateBug(){ //create a bug object
		Instantiate (bug, new Vector3(Random.Range(-6.5f,6.5f),5f,0) , Quaternion.identity); //instantiate the bug object above the screen.
	}
	
	void UpdateScore(){ //update the score and related variables
		scoreCounter.guiText.text = "score\n" + score; //update score guiText
		if (difficulty < diffThreshShotAmount.Length) //if we're not yet at the maximum difficulty 
			if (score >= diffThreshShotAmount[((int)difficulty)]) { //and we've gained the points to be at the threshold
				// Checked every frame while the score is at or above the threshold; only rises in
				// difficulty stop it repeating.
				maxShots += 2; //update the maximum number of shots at once
				if (maxShots == 3)
					noteText = "GNU Debugger unlocked:\nDebug rate increased!";
				else if (maxShots == 5)
					noteText = "DDD Debugger unlocked:\nDebug rate maximized!";
			}
		if (difficulty < diffThreshBugColor.Length) //if we're not yet at the maximum difficulty
			if (score >= diffThreshBugColor[((int)difficulty)]) //and we've gained the points to be at the threshold
				difficulty += 1; //update the variable for the different bug generation types
	}
	
	void CheckDeath(){ //check for Game Over state
		// Uses <= so several bugs arriving in one frame still end the game.
		if (laptopsRemaining <= 0) //if all the laptop indicators are empty
			Application.LoadLevel("DeathScene"); //go to the Death screen and restart the game
	}
	public void Main () {

	}
}
