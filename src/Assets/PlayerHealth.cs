/*
 * Stops the object named weapon from colliding with this collider and, when this body touches the
 * object named Enemy, sends it ApplyDamageE and ChangeHealthBare with 1; DontRequireReceiver lets
 * these go unhandled without an error.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find("weapon");
		Physics2D.IgnoreCollision(go.GetComponent<Collider2D>(), GetComponent<Collider2D>());
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.name == "Enemy")
		{
			Debug.Log ("Enemy hit");
			other.gameObject.SendMessage("ApplyDamageE", 1, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage("ChangeHealthBare", 1, SendMessageOptions.DontRequireReceiver);
		}
	}
}
