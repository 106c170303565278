/*
 * MoveTheError shifts its object 100 units along x and y and logs it.
 */
using UnityEngine;

public class MoveError : MonoBehaviour {

	void Start () {}
	

	void Update () {}

	public void MoveTheError()
	{

			transform.position = new Vector2 (transform.position.x+100,transform.position.y+100);
			Debug.Log ("move");
	}
}
