/*
 * On each Collider-tagged trigger, returns its object to (-16, 1) for the first three hits and
 * loads build index 2 on the fourth.
 */
using UnityEngine;

public class PlatformLvl1Collision : MonoBehaviour {

	int collides;

	void Start () {}
	

	void Update () {}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag=="Collider"){

			if(collides<3)
			{
				transform.position=new Vector2(-16,1);
				collides++;
			}else
			{
				Application.LoadLevel(2);
			}
		}
	}
}
