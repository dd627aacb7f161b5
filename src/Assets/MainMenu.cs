/*
 * Holds the menu button handlers: Play opens the character creator, and Done heals the displayed
 * character's stats, then enters the town only when no points are left unallocated and a name is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
	PlayerStats stats;
	// Use this for initialization
	void Start () {
		stats = GameObject.Find("CharacterDisplay").GetComponent <PlayerStats> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnClickPlay() {

		SceneManager.LoadScene ("CharacterCreator");
	}

	public void OnClickDone() {
		stats.heal ();
		// If either check fails, the scene stays, though heal has already run.
		if (ChooseCharStats.unallocated == 0 && ChooseCharStats.playerName != null) {
			SceneManager.LoadScene ("Town01");
		}
		
}
}
