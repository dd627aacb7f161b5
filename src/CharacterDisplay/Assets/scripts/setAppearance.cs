/*
 * Applies the player's chosen sprites and tint to child SpriteRenderers. The chosen face, head,
 * legs and colour live in static fields, so whatever character creation sets is applied again by
 * each instance's Awake in later scenes.
 */
using UnityEngine;

public class setAppearance : MonoBehaviour {
    //control sprites for portrait and scene look
    private static Sprite curFace;
    private static Sprite curHead;
    private static Sprite curLegs;
    private SpriteRenderer head;
    private SpriteRenderer face;
    private SpriteRenderer body;
    private SpriteRenderer legR;
    private SpriteRenderer legL;
    private SpriteRenderer arm;
    private SpriteRenderer forearm;
    //looks are created
    private static bool created;
    /// <summary>
    /// Start at white, which leaves the sprites untinted.
    /// </summary>
    private static float curRed = 1.0F;
    private static float curGreen = 1.0F;
    private static float curBlue = 1.0F;
	
    // Use this for initialization
    void Awake()
    {
        // Each named child must exist with a SpriteRenderer, or Awake stops before the look is
        // applied.
        face = transform.FindChild("face").gameObject.GetComponent<SpriteRenderer>();
        body = transform.FindChild("body").gameObject.GetComponent<SpriteRenderer>();
        head = transform.FindChild("head").gameObject.GetComponent<SpriteRenderer>();
        arm = transform.FindChild("arm").gameObject.GetComponent<SpriteRenderer>();
        forearm = transform.FindChild("forearm").gameObject.GetComponent<SpriteRenderer>();
        legR = transform.FindChild("legR").gameObject.GetComponent<SpriteRenderer>();
        legL = transform.FindChild("legL").gameObject.GetComponent<SpriteRenderer>();

        refresh();
        
        addColor(curRed, curGreen, curBlue);
    }

    public void refresh()
    {
        if (created)
        {
            face.sprite = curFace;
            head.sprite = curHead;
            // One legs sprite is used for both legs.
            legR.sprite = curLegs;
            legL.sprite = curLegs;
        }      
    }

    public void addColor(float red, float green, float blue)
    {
        // Stored first so later scenes reuse the colour; the face renderer is not tinted.
        curRed = red;
        curGreen = green;
        curBlue = blue;
        head.color = new Color(red, green, blue, 1);
        body.color = new Color(red, green, blue, 1);
        legR.color = new Color(red, green, blue, 1);
        legL.color = new Color(red, green, blue, 1);
        arm.color = new Color(red, green, blue, 1);
        forearm.color = new Color(red, green, blue, 1);
    }

    /// <summary>
    /// Only stores the sprite; refresh must be called to show it.
    /// </summary>
    public void setFace(Sprite newFace)
    {
        curFace = newFace;
    }

    public void setHead(Sprite newHead)
    {
        curHead = newHead;
    }

    public void setLegs(Sprite newLegs)
    {
        curLegs = newLegs;
    }

    public void creationDone()
    {
        created = true;
    }

    public Sprite getHead()
    {
        return curHead;
    }

    public Sprite getFace()
    {
        return curFace;
    }

    public Color getColor()
    {
        return new Color(curRed, curGreen, curBlue, 1);
    }
}
