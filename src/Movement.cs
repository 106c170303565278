/*
 * Drives a 2D player with the A, D and Space keys. Horizontal speed is kept in its own velocity,
 * damped by friction and pushed by input each fixed step, then written to the Rigidbody2D.
 * Vertical speed is left to physics unless a jump sets it. Touching a Solid-tagged body allows
 * another jump; Collider-tagged triggers reset the player twice, then load DOSScene.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	public AudioSource jumpSound;
	Vector2 velocity;
	Vector2 input;
	float friction;
	float accellerate;

	float startSpeed;
	float jumpHeight;
	int collides;
	
	bool jump;
	bool canJump;
	private Animator animator;
	
	
	void Start()
	{



		animator=GetComponent<Animator> ();
		rigidbody2D.gravityScale = 1.5f;
		velocity = new Vector2(0,0);
		friction = 10;
		accellerate = 100;
		jumpHeight = 8;
		canJump=true;
	}
	
	void FixedUpdate()
	{
		input = Vector2.zero;

		if (Input.GetKey(KeyCode.A))
		{
			input.x -= 1;
			transform.localScale = new Vector3(-0.5f, 0.5f,0.5f);
			
		}
		if (Input.GetKey(KeyCode.D))
		{
			input.x += 1;
			transform.localScale = new Vector3(0.5f, 0.5f,0.5f);
		}
		
		if (Input.GetKey(KeyCode.Space) && canJump==true) {
			jump=true;
			canJump=false;
			jumpSound.Play();
		}

		// When physics has stopped horizontal motion, for example against a wall, the stored speed
		// is cleared so it cannot build up.
		if(rigidbody2D.velocity.x==0)
		{
			velocity.x=0;
		}
		input.Normalize();
		// Friction is applied before input: with a 0.02 s step, 20% of the speed is removed, then
		// input adds up to 2 units/s.
		velocity -= velocity * friction * Time.deltaTime;
		velocity += input * accellerate * Time.deltaTime;
		

		if (jump) {
			rigidbody2D.velocity= new Vector2(velocity.x, jumpHeight);
			jump=false;
		} else {
			rigidbody2D.velocity = new Vector2(velocity.x, rigidbody2D.velocity.y);
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag=="Solid"){
			
			canJump=true;
			}
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Collider"){
			// collides starts at 0, so the first two hits reset the player and the third loads
			// DOSScene.
			if(collides<2)
			{
				transform.position=new Vector2(-16,0.13f);
				velocity = new Vector2(0,0);
				collides++;
			}else
			{
				Application.LoadLevel("DOSScene");
			}
		}
	}
}
