/*
 * Runs a timed round of error messages. Each fixed step advances a tick counter, and at set points
 * the next numbered ErrorMessage object is moved to a random spot. After four CounterUp calls the
 * round loads PlatformLvl2; if the tick limit is reached first, it loads MainScene.
 */
using UnityEngine;

public class BackgroundBehaviorErrors : MonoBehaviour {

	public int timerNext;
	private int timer;
	private int counter;
	private int onScreen;
	public AudioSource correct;
	public AudioSource wrong;

	void Start () {
		timer = 0;
		counter = 0;
		onScreen = 1;
		float randomX =Random.Range (-3.0f,3.0f);
		float randomY =Random.Range (-1.3f,1.3f);
		GameObject.Find ("ErrorMessage0").transform.position = new Vector2 (randomX, randomY);
	}
	

	void FixedUpdate () {
		timer++;
		// Integer division, so timerNext must be non-zero; with timerNext 100, ticks 100 to 199
		// give time 1.
		int time=timer/timerNext;
		if (counter == 4) {
			Application.LoadLevel ("PlatformLvl2");
		} else if (timer >= timerNext * 4) {
			Application.LoadLevel ("MainScene");
		}else if (onScreen==counter || onScreen==time) {

			Debug.Log(time);

			// If correct answers have run ahead of the tick schedule, the next message is chosen
			// by onScreen instead of time.
			if(time<counter)
			{
				time=onScreen;
			}
			GameObject errorMessage = GameObject.Find ("ErrorMessage"+time);
			// The message numbered 2 is kept to the smaller area that ErrorMessage0 uses.
			if(time==2)
			{
				float randomX =Random.Range (-3.0f,3.0f);
				float randomY =Random.Range (-1.3f,1.3f);
				errorMessage.transform.position = new Vector2 (randomX, randomY);
			}else
			{
				float randomX =Random.Range (-4.5f,4.5f);
				float randomY =Random.Range (-4.0f,4.0f);
				errorMessage.transform.position = new Vector2 (randomX, randomY);
			}
			onScreen++;
		}
	}
	public void CounterUp()
	{
		counter++;
		correct.Play ();
	}
	public void TimerUp()
	{
		// A wrong answer takes 20 ticks off the time left before the timerNext*4 limit.
		timer=timer+20;
		wrong.Play ();
	}
}
