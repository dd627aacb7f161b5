using UnityEngine;

public class InBetweenCamera : MonoBehaviour {
	Camera cam;
	public Transform follow;

	// Use this for initialization
	void Start () {
		cam = GetComponent<Camera> ();
	}
	// Update is called once per frame
	void Update () {
		// Half-height follows the window height, e.g. 720 px gives 9 units, so 40 pixels per world
		// unit at any resolution.
		cam.orthographicSize = Screen.height / 80f;
		if (follow) {
			// Closes 10% of the gap each frame, so the follow speed depends on the frame rate. The
			// z of −10 keeps the camera in front of the scene.
			transform.position = Vector3.Lerp (transform.position, follow.position + new Vector3(0, 0.3f, -10), 0.1f);
		}
	}
}
