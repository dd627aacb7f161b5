/*
 * Makes a map character chase the player once the Player object enters its trigger, and within 1
 * unit loads an arena chosen by which side of the HalfWay object the player stands on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InBetweenAI : MonoBehaviour {
	Rigidbody2D Player;
	Animator myAnimator;
	private bool LookRight = true;
	private float speed = 3;
	private Transform target;
	bool moveallowed;
	double[] heights = {-1.4, 1, 3.12, 5.33, 7.58};
	private Transform half;
	// Use this for initialization
	void Start () {
		half = GameObject.Find ("HalfWay").transform;
		target = GameObject.FindGameObjectWithTag("Player").transform;


	}
	
	// Update is called once per frame
	void Update () {
		// The Animator is fetched before move, which uses it.
		myAnimator = GetComponent<Animator>();
		move ();


	}
	public void move() {
		if (moveallowed) {
			Debug.Log ("moving");
			myAnimator.SetFloat ("speed", 1);
			transform.position = Vector2.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
			if (target.transform.position.x <= transform.position.x) {
				transform.rotation = new Quaternion (0f, 180f, 0f, 0f);
			} else if (target.transform.position.x >= transform.position.x) {
				transform.rotation = Quaternion.identity;
			}
			if (Vector3.Distance (transform.position, target.transform.position) < 1) {
				// moveallowed is cleared first so the chase stops; left of HalfWay loads
				// GrassyArena, right loads SandyArena.
				moveallowed = false;
				Debug.Log ("collide");
				if (target.position.x < half.position.x) {
					SceneManager.LoadScene ("GrassyArena");
				}
				if (target.position.x > half.position.x) {
					SceneManager.LoadScene ("SandyArena");
				}
			}
		}

	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "Player") {
			moveallowed = true;
		}
	}
}
