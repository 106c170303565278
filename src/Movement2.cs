/*
 * Uses the same A/D/Space movement as the single-screen player, with a camera that slides between
 * a right anchor and a left anchor. Each Collider-tagged trigger flips side, which sends the
 * camera toward the other anchor at 50 units/s. A Finish-tagged trigger returns to MainScene.
 */
using UnityEngine;

public class Movement2 : MonoBehaviour {
	public AudioSource jumpSound;
	public GameObject cameraPositionRight;
	public GameObject cameraPositionLeft;
	Vector2 velocity;
	Vector2 cameraVelocity;
	Vector2 input;
	float friction;
	float accellerate;
	
	float startSpeed;
	float jumpHeight;
	int side;
	
	bool jump;
	bool canJump;
	
	
	void Start()
	{
		// The camera starts at the right anchor to match side 1.
		Camera.main.transform.position=cameraPositionRight.transform.position;
		rigidbody2D.gravityScale = 1.5f;
		velocity = new Vector2(0,0);
		cameraVelocity = new Vector2 (50, 0);
		friction = 10;
		accellerate = 100;
		jumpHeight = 8;
		side = 1;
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
		// Clearing the stored speed when physics has stopped horizontal motion keeps speed from
		// building up against walls.
		if(rigidbody2D.velocity.x==0)
		{
			velocity.x=0;
		}
		input.Normalize();
		// Friction first, then input: with a 0.02 s step, 20% of the speed is lost and up to 2
		// units/s is added.
		velocity -= velocity * friction * Time.deltaTime;
		velocity += input * accellerate * Time.deltaTime;
		
		
		if (jump) {
			rigidbody2D.velocity= new Vector2(velocity.x, jumpHeight);
			jump=false;
		} else {
			rigidbody2D.velocity = new Vector2(velocity.x, rigidbody2D.velocity.y);
		}



		// The camera moves only along x, and it is snapped onto the anchor once it passes it,
		// which is what ends the slide.
		if (side==1 && Camera.main.transform.position!=cameraPositionRight.transform.position) {
			Camera.main.transform.position+=new Vector3(cameraVelocity.x*Time.deltaTime,0);
			if(Camera.main.transform.position.x>cameraPositionRight.transform.position.x)
			{
				Camera.main.transform.position=cameraPositionRight.transform.position;
			}

			
			}
		// This mirrors the right-hand slide: the camera moves left and clamps at the left anchor.
		if (side==-1 && Camera.main.transform.position!=cameraPositionLeft.transform.position) {
			Camera.main.transform.position-=new Vector3(cameraVelocity.x*Time.deltaTime,0);
			if(Camera.main.transform.position.x<cameraPositionLeft.transform.position.x)
			{
				Camera.main.transform.position=cameraPositionLeft.transform.position;
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag=="Solid"){
			
			canJump=true;
		}
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Collider"){
			// From side 1 the value becomes -1, and the player is nudged one unit left, toward the
			// newly shown side.
			side=side*-1;
			transform.position=new Vector2(transform.position.x+side,transform.position.y);
			Debug.Log("collide");
		}
		if (col.gameObject.tag == "Finish") {
			Application.LoadLevel("MainScene");
		}
	}
}
