/*
 * Stops the object named weapon from colliding with this collider and, when this body touches the
 * object named Player, sends it ApplyDamageP and ChangeHealthBarp with 1; DontRequireReceiver lets
 * these go unhandled without an error.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find("weapon");
		Physics2D.IgnoreCollision(go.GetComponent<Collider2D>(), GetComponent<Collider2D>());
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.name == "Player")
		{
			Debug.Log ("Player hit");
			other.gameObject.SendMessage("ApplyDamageP", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("ChangeHealthBarp", 1, SendMessageOptions.DontRequireReceiver);
		}
	}
}
