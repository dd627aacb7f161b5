/*
 * Builds a random level at scene start by cloning the scene objects named platform and Enemy at
 * random x positions on one of five fixed heights.
 */
using UnityEngine;

public class RandomPlatforms : MonoBehaviour {

    //platform to be spawned
    private GameObject platform;
    private GameObject enemy;
    //number of platforms to be created
    private int numPlatforms;
    private int ranIndex;
    private int numEnemies;
    //platform levels
    private double[] heights = new double[] { -1.39, 0.9, 3.11, 5.32, 7.57 };
	// Use this for initialization
	void Start () {
        platform = GameObject.Find("platform");
        // Integer ranges exclude the upper bound: 30 to 199 platforms, 10 to 29 enemies, and x
        // from -20 (or -10) to 123.
        numPlatforms = Random.Range(30, 200);
        enemy = GameObject.Find("Enemy");
        numEnemies = Random.Range(10, 30);

        for (int i = 0; i < numPlatforms; i++)
        {
            ranIndex = Random.Range(0, 5);
            Instantiate(platform, new Vector3(Random.Range(-20, 124), (float)heights[ranIndex], 10), Quaternion.identity);
        }

        for (int i = 0; i < numEnemies; i++)
        {
            ranIndex = Random.Range(0, 5);
            Instantiate(enemy, new Vector2(Random.Range(-10, 124), (float)heights[ranIndex]), Quaternion.identity);
        }
	}
}
