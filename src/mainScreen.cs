using UnityEngine;

public class mainScreen : MonoBehaviour
{

	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Private, so these are only reachable by name from the engine and not from other scripts.
	/// </summary>
	private void NextScreenButton()
	{
		Application.LoadLevel (1);
	}
	private void ExitGameButton()
	{
		Application.Quit ();
	}
}
