/*
 * Title screen: Escape or ExitGameButton quits, and Space or NextScreenButton loads PlatformLvl1.
 */
using UnityEngine;

public class ScriptMainScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {}

	void Update ()
	{
		// Keys are polled every frame, so holding a key acts at once.
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (Input.GetKey(KeyCode.Space))
		{
			Application.LoadLevel("PlatformLvl1");
		}
	}

	public void NextScreenButton()
	{
		Application.LoadLevel ("PlatformLvl1");
	}
	public void ExitGameButton()
	{
		Application.Quit ();
	}
}
