using UnityEngine;
using UnityEngine.SceneManagement;

public class Prefight : MonoBehaviour {

    public int time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //counter for when to load arena
        if (time > 0)
        {
            // Counts frames, not seconds, so the delay depends on the frame rate.
            time--;
        }
        else
        {
            //load the arena
            SceneManager.LoadScene("arena");
        }
	}
}
