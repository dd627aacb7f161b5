/*
 * Moves a thrown banana in a straight horizontal line at 5 units per second while spinning it at
 * 360 degrees per second, and destroys it on its first trigger contact.
 */
using UnityEngine;

public class BananaMovement : MonoBehaviour
{
    private float maxSpeed = 5f;

    private int BulletHealth = 1;

    // the way the enemy faced when it threw the banana
    private bool throwRight;

    void Start()
    {
        // The direction is fixed once from the enemy's facing at spawn, so later turns by the
        // enemy do not steer the banana.
        throwRight = EnemyAI.LookRight;
    }

    // Update is called once per frame
    void Update()
    {
        if (throwRight)
        {
            // Moving right spins it clockwise (the angle decreases); moving left spins it
            // counterclockwise.
            float spin = 360f * Time.deltaTime;
            float angle = transform.localRotation.eulerAngles.z;
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle - spin));

            Vector3 pos = transform.position;
            Vector3 velocity = new Vector3(maxSpeed * Time.deltaTime, 0, 0);
            pos += velocity;
            transform.position = pos;
        }
        else
        {
            float spin = 360f * Time.deltaTime;
            float angle = transform.localRotation.eulerAngles.z;
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle + spin));
            Vector3 pos = transform.position;
            Vector3 velocity = new Vector3(-maxSpeed * Time.deltaTime, 0, 0);
            pos += velocity;
            transform.position = pos;
        }
    }

    void OnTriggerEnter2D()
    {
        Destroy(gameObject);
    }

}
