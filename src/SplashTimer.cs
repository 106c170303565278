/*
 * Loads the build index after splash once 150 fixed steps pass or any key is pressed.
 */
using UnityEngine;

public class SplashTimer : MonoBehaviour {
	private int timer;
	public int splash;
	// Use this for initialization
	void Start () {}

	void FixedUpdate () {
		timer++;
		if(Input.anyKey)
		{
			// Setting the timer to exactly 150 makes the check below load the next scene in the
			// same step.
			timer=150;
		}
		if(timer==150)
		{
			Application.LoadLevel(splash+1);
		}
	}
}
