/*
 * Moves a player character on the map between arenas: each frame, horizontal input sets velocity
 * and the walk animation, flips the sprite by negating its x scale, limits its tilt and handles
 * jumping. A jump needs canJump, which is cleared on takeoff and set again only by touching an
 * object tagged ground.
 */
using UnityEngine;

public class InBetween : MonoBehaviour {
	Rigidbody2D Player;
	Animator myAnimator;
	bool LookRight = true;
	bool canMove = true;
	[SerializeField] private float speed;
	bool canJump = true;

	// Use this for initialization
	void Start () {
		Player = GetComponent<Rigidbody2D> ();
		myAnimator = GetComponent<Animator> ();
	
	}
	
	// Update is called once per frame
	void Update () {
		float horizontal = Input.GetAxis ("Horizontal");
		float vertical = Input.GetAxis ("Vertical");
		Movement (horizontal);
		FlipPlayer (horizontal);
		RotatePlayerZaxis (horizontal);
		Jump ();


	}

	void Movement(float horizontal) {
		if(canMove)
		{
			Player.velocity = new Vector2(speed * horizontal, Player.velocity.y);
			myAnimator.SetFloat("speed", Mathf.Abs(horizontal));
		}
	}
	void Jump() {
		if (Input.GetKeyDown(KeyCode.Space) && canJump) {
			canJump = false;
			Player.AddForce(new Vector2(0, 600));
		}
	}
	void FlipPlayer(float horizontal) {
		if (horizontal > 0 && !LookRight || horizontal < 0 && LookRight) {
			LookRight = !LookRight;
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
		}
	}

	void RotatePlayerZaxis(float horizonal) {
		Vector3 currentRotation = gameObject.transform.rotation.eulerAngles;
		// eulerAngles run 0 to 360: a tilt past 180 is a negative one
		if (currentRotation.z > 180) {
			currentRotation.z -= 360;
		}
		Vector3 boundCheck = transform.localPosition;
		// Outside x -4 to 5 the tilt is reset to level; inside, any tilt past 90 degrees either
		// way is set back to 0, since Clamp(0, 0, 0) is 0.
		if (boundCheck.x < -4 || boundCheck.x > 5) {
			transform.localRotation = Quaternion.Euler (0, 0, 0);
		} else {

		
			if (currentRotation.z > 90) {
				currentRotation.z = Mathf.Clamp (0, 0, 0);
				transform.rotation = Quaternion.Euler (currentRotation);

			}
			if (currentRotation.z < -90) {
				currentRotation.z = Mathf.Clamp (0, 0, 0);
				transform.rotation = Quaternion.Euler (currentRotation);
			}
		}
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "ground") {

			canJump = true;}
	}


}
