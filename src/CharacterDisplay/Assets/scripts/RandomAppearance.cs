/*
 * Gives the object named Enemy a random look when the scene starts: one random sprite from each
 * array and a random tint, then marks the look generated on its setEnemyAppearance component. If
 * no object named Enemy exists, nothing happens.
 */
using UnityEngine;

public class RandomAppearance : MonoBehaviour {

    //strore sprites for parts
    public Sprite[] heads;
    public Sprite[] faces;
    public Sprite[] weapons;
    public Sprite[] legs;
    public Sprite[] shields;
    public static SpriteRenderer head;
    public static SpriteRenderer face;
    private SpriteRenderer body;
    private SpriteRenderer legR;
    private SpriteRenderer legL;
    private SpriteRenderer arm;
    private SpriteRenderer forearm;
    private SpriteRenderer weapon;
    private SpriteRenderer shield;


    //character color
    public static Color randomColor;
	// Use this for initialization
	void Start () {
        generate();	
	}

    void generate()
    {
        GameObject player = GameObject.Find("Enemy");
        if (player != null)
        {
            setEnemyAppearance appearance = player.GetComponent<setEnemyAppearance>();
            // Integer Random.Range excludes its upper bound, so each index runs from 0 to Length
            // minus 1.
            appearance.setFace(faces[Random.Range(0, faces.Length)]);
            appearance.setHead(heads[Random.Range(0, heads.Length)]);
            appearance.setLegs(legs[Random.Range(0, legs.Length)]);
            appearance.setShield(shields[Random.Range(0, shields.Length)]);
            appearance.setWeapon(weapons[Random.Range(0, weapons.Length)]);
            appearance.setColor(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));

            appearance.generated();
        }
    }

}
