using UnityEngine;

public class BackgroundScript : MonoBehaviour {

	public GUISkin custSkin;
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void OnGUI () {
		GUI.skin = custSkin;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		// Drifts upward very slowly: at 60 fps that is about 0.00005 units per frame.
		pos.y += Time.deltaTime * .003f;
		transform.position = pos;
	}
	
	public void Main () {

	}
}
