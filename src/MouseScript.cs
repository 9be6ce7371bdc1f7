using UnityEngine;

public class MouseScript : MonoBehaviour {
	
	public int screenW;
	public int screenH;
	public float scaleX;
	public float scaleY;
	
	public void initVars(){
		screenW = Screen.width;
		screenH = Screen.height;
		scaleX = screenW;
		scaleY = screenH;
	}
	
	// Use this for initialization
	public void Awake () {
		initVars();
	}
	
	public void Start () {
		initVars();
	}
	
	// Update is called once per frame
	void Update () {
		moveToCurrentMousePosition();
	}
	
	public float convertToScreenDimensions(float x, float sx, float mx) {
		if (x < 0)		//if less than zero, set it to zero
			x = 0;
		else if (x > sx)	//if greater than screenW, set it to screenW
			x = sx;
			
		// Centres and scales to -mx..mx: x = sx gives mx, x = 0 gives -mx.
		x -= sx*0.5f;
		x /= sx;
		x *= mx + mx;
		return x;
	}
	
	public void moveToCurrentMousePosition(){
		float mx; //6.7f
		float my; //5f
		// 6.7 by 5 matches a half-width and half-height in world units.
		mx = convertToScreenDimensions(Input.mousePosition.x,scaleX,6.7f);
		my = convertToScreenDimensions(Input.mousePosition.y,scaleY,5f);
		
		
		Vector3 pos = transform.position;
		pos.x = mx;
		pos.y = my;
		transform.position = pos;
	}
	
	public void Main () {
	}
}
