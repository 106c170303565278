/*
 * Shows a console-style prompt with a blinking cursor. R starts a wipe sequence with animated dots
 * that ends by loading the ErrorMessage scene; most other keys add a hint line instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextDOSScript : MonoBehaviour {

	public int timerTime;
	private Text txt;
	private string currentTxt;
	private bool startTimer;
	private int continueTimer;
	private int timer;
	// Use this for initialization
	void Start () {
		txt=GetComponent<Text> ();
		currentTxt = "Error 053369: \n\nPress X to Continue";
		txt.text = currentTxt;
		continueTimer = 0;
		timer = 0;
	}
	void FixedUpdate () {
		timer++;
		if (Input.anyKey&& startTimer==false) {
			if(Input.GetKey(KeyCode.R))
			{
				currentTxt = "Wiping file \n\nPlease Wait.";
				txt.text = currentTxt;
				startTimer=true;
				timer=0;
			}else if(!Input.GetMouseButtonDown(0) && !Input.GetKey(KeyCode.D) && !currentTxt.Equals("Error 053369: \n\nPress X to Continue \n\nPlease press the Right key...")){
				currentTxt="Error 053369: \n\nPress X to Continue \n\nPlease press the Right key...";
				txt.text=currentTxt;
				timer=0;
			}
				
		}
		if (startTimer==true) {
			continueTimer++;
			// The success text shows from step 150, and the next scene loads at 240.
			if(continueTimer>=150 && continueTimer<240)
			{
				currentTxt = "File is succesfully deleted.";
				txt.text = currentTxt;
			}else if(continueTimer>=240)
			{
				Application.LoadLevel("ErrorMessage");
			}else if ((continueTimer + 20) % 30 >= 0 && (continueTimer + 20) % 30 < 10) {
				txt.text = currentTxt +".";
			} else if ((continueTimer + 10) % 30 >= 0 && (continueTimer + 10) % 30 < 10) {
				txt.text = currentTxt +"..";
			} else {
				txt.text = currentTxt ;
			}
		} else {
			// The cursor shows in the second half of each timerTime-step cycle, and the timer
			// wraps back to 0 at timerTime.
			if(timer>timerTime/2)
			{
				txt.text=currentTxt+" \n \n _";
			}else
			{
				txt.text=currentTxt;
			}
			if(timer==timerTime)
			{
				timer=0;
			}
		}

	
	}
}
