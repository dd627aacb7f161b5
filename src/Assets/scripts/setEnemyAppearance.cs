/*
 * Applies a shared enemy look to the child sprite renderers of the object this component sits on.
 * The setters and generated() fill static fields, so values set through any instance are seen by
 * all instances. Start applies the look only after generated() has been called, so the setters
 * must run before the enemy object starts.
 */
using UnityEngine;

public class setEnemyAppearance : MonoBehaviour {

    public static Sprite head;
    public static Sprite face;
    private static Sprite legs;
    private static Sprite weapon;
    private static Sprite shield;
    private static Sprite arm;
    private static Sprite forearm;

    private static float red;
    private static float green;
    private static float blue;
    public static Color color;

    /// <summary>
    /// Only ever set to true in this class; no code here sets it back.
    /// </summary>
    private static bool isGenerated = false;

	// Use this for initialization
	void Start () {
        if (isGenerated) {
            setAppearance();
        }
	}
	
    private void setAppearance()
    {
        // FindChild needs children named face, body, head, arm, forearm, legR, legL, weapon and
        // shield.
        SpriteRenderer tempFace = this.transform.FindChild("face").gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer tempBody = this.transform.FindChild("body").gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer tempHead = this.transform.FindChild("head").gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer tempArm = this.transform.FindChild("arm").gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer tempForearm = this.transform.FindChild("forearm").gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer tempLegR = this.transform.FindChild("legR").gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer tempLegL = this.transform.FindChild("legL").gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer tempWeapon = this.transform.FindChild("weapon").gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer tempShield = this.transform.FindChild("shield").gameObject.GetComponent<SpriteRenderer>();

        // Body, arm and forearm keep their own sprites and only take the tint.
        tempFace.sprite = face;
        tempHead.sprite = head;
        tempLegR.sprite = legs;
        tempLegL.sprite = legs;
        tempWeapon.sprite = weapon;
        tempShield.sprite = shield;

        // Full alpha is forced, so setColor(0.5, 0.2, 0.2) gives an opaque tint.
        tempHead.color = new Color(red, green, blue, 1f);
        tempBody.color = new Color(red, green, blue, 1f);
        tempLegR.color = new Color(red, green, blue, 1f);
        tempLegL.color = new Color(red, green, blue, 1f);
        tempArm.color = new Color(red, green, blue, 1f);
        tempForearm.color = new Color(red, green, blue, 1f);
    }

    public void setFace(Sprite newFace)
    {
        face = newFace;
    }

    public void setHead(Sprite newHead)
    {
        head = newHead;
    }

    public void setLegs(Sprite newLegs)
    {
        legs = newLegs;
    }

    public void setWeapon(Sprite newWeapon)
    {
        weapon = newWeapon;
    }

    public void setShield(Sprite newShield)
    {
        shield = newShield;
    }

    public void setColor(float r, float g, float b)
    {
        red = r;
        green = g;
        blue = b;

        // The public color field mirrors the three channels; Unity's three-argument Color
        // constructor sets alpha to 1.
        color = new Color(r, g, b);
    }

    public void generated()
    {
        isGenerated = true;
    }
}
