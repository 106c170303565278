/*
 * Scrolls its object up 0.025 units per fixed step and loads MainScene after 720 steps.
 */
using UnityEngine;

public class Credits : MonoBehaviour {
	private int timer;
	// Use this for initialization
	void Start () {}

	void FixedUpdate () {
		timer++;
		transform.position = new Vector3(transform.position.x, transform.position.y+0.025f);
		// After 60 steps any key sets the timer to 720, so the next step loads MainScene.
		if(timer>60 && Input.anyKey)
		{
			timer=720;
		}
		if(timer>720)
		{
			Application.LoadLevel ("MainScene");
		}
	}
}
