/*
 * Applies enemy hits to the PlayerStats on the object named Player: enemyWeapon and projectile
 * triggers deal 5, enemyKick deals 2. After a hit, isHit ignores further triggers until
 * ExecuteAfterTime clears it, 1 s after slashes and kicks and 0.5 s after projectiles.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollision : MonoBehaviour {
	private bool isHit;
	private EnemyAI enemyStats;
	private PlayerStats playerStats;
	// Use this for initialization
	void Start () {
		isHit = false;
		enemyStats = GameObject.Find("Enemy").GetComponent <EnemyAI> ();
		playerStats = GameObject.Find("Player").GetComponent <PlayerStats> ();
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (isHit) {
			return;
		}
		if (!isHit) {
			if (col.tag == "enemyWeapon") {
				Debug.Log("player hit by slash");
				isHit = true;
				playerStats.Damage (5);
				StartCoroutine (ExecuteAfterTime (1));
			}
			if (col.tag == "enemyKick") {
				Debug.Log("player hit by kick");
				isHit = true;
				playerStats.Damage (2);
				StartCoroutine (ExecuteAfterTime (1));
				
			}
			if (col.tag == "projectile") {
				Debug.Log("Player hit by projectile!");
				isHit = true;
				playerStats.Damage (5);
				StartCoroutine (ExecuteAfterTime (0.5f));
				
	}

}
	}
	IEnumerator ExecuteAfterTime(float time)
	{
		yield return new WaitForSeconds(time);
		isHit = false;
		Debug.Log("Player is able to get hit again!");
}
}
