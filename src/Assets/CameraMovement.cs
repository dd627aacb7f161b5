using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public Transform follow;

    Camera cam;
    // Use this for initialization
    void Start()
    {
        cam = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Half the screen height at 100 pixels per unit, e.g. 1080 px gives 5.4.
        cam.orthographicSize = Screen.height / 100f / 2f;

        if (follow)
        {
            // Covers 10% of the remaining distance each frame. z -10 keeps the camera in front of
            // the 2D scene.
            transform.position = Vector3.Lerp(transform.position, follow.position + new Vector3(0, .08f, -10), .1f);
        }   
    }
}
