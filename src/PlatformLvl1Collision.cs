using UnityEngine;

public class PlatformLvl1Collision : MonoBehaviour {

	int collides;

	void Start () {}
	

	void Update () {}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag=="Collider"){

			// collides is never increased here, so the player is always reset.
			if(collides<3)
			{
				transform.position=new Vector2(-16,1);
			}else
			{
				Application.LoadLevel(2);
			}
		}
	}
}
