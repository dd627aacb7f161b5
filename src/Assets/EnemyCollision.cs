/*
 * Applies player hits to the EnemyAI on the object named Enemy: a trigger tagged currentWeapon
 * deals the PlayerStats damage output, one tagged playerKick deals 2. isHit ignores further
 * triggers until ExecuteAfterTime clears it, 1 s after a weapon hit and 0.2 s after a kick.
 */
using UnityEngine;
using System.Collections;

public class EnemyCollision : MonoBehaviour {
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
		if (col.tag == "currentWeapon") {
		
			isHit = true;
			enemyStats.Damage (playerStats.getDamageOutput());
			StartCoroutine (ExecuteAfterTime (1));
		}
			if (col.tag == "playerKick") {
			
				isHit = true;
				enemyStats.Damage (2);
				StartCoroutine (ExecuteAfterTime (0.2f));

			}
	}

}
	IEnumerator ExecuteAfterTime(float time)
	{
		yield return new WaitForSeconds(time);
		isHit = false;
	}
}
