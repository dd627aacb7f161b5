/*
 * Drives the character-creation look by keeping an index into each sprite array and an RGB tint,
 * and passing them to the setAppearance component on the object named CharacterDisplay. Button
 * handlers change an index and then call updateLooks, which hands the chosen sprites to
 * setAppearance; the colour setters go straight to addColor. setAppearance keeps the sprites and
 * colour in static fields, which is how the look carries into other scenes.
 */
using UnityEngine;
//store player's looks
public class ChooseCharLook : MonoBehaviour
{

    //player options
    public Sprite[] headOptions;
    public Sprite[] faceOptions;
    public Sprite[] legOptions;
    //player sliders
    public float red;
    public float green;
    public float blue;

    //decide what sprite will be used
    private int curHead;
    private int curFace;
    private int curLegs;
    //look of player
    private setAppearance playerLooks;

    //start of scene
    void Start()
    {
        // Start must run before any button handler, since every other method uses playerLooks.
        playerLooks = GameObject.Find("CharacterDisplay").GetComponent<setAppearance>();
        //set looks to lowest
        curFace = 0;
        curHead = 0;
        curLegs = 0;
        //set color to image color
        red = 1.0f;
        green = 1.0f;
        blue = 1.0f;
        updateLooks();

    }
    //update the scene
    public void updateLooks()
    {
        playerLooks.setFace(faceOptions[curFace]);
        playerLooks.setHead(headOptions[curHead]);
        playerLooks.setLegs(legOptions[curLegs]);
        playerLooks.refresh();
        playerLooks.creationDone();
    }
    //when next appearance button is clicked
    public void nextFace()
    {
        // Wraps to the first option after the last, e.g. with 3 faces index 2 goes back to 0.
        if (curFace >= faceOptions.Length - 1)
            curFace = 0;
        else
            curFace++;
        updateLooks();
    }
    public void nextHead()
    {
        if (curHead >= headOptions.Length - 1)
            curHead = 0;
        else
            curHead++;
        updateLooks();
    }
    public void nextLegs()
    {
        if (curLegs >= legOptions.Length - 1)
            curLegs = 0;
        else
            curLegs++;
        updateLooks();
    }

    //when randomize button is clicked
    public void randomAppearance()
    {
        // Integer Random.Range excludes its upper bound, so head is 0 or 1, face 0 to 6 and legs 0
        // to 8.
        curHead = Random.Range(0, 2);
        curFace = Random.Range(0, 7);
        curLegs = Random.Range(0, 9);
        red = Random.Range(0.0f, 1.0f);
        green = Random.Range(0.0f, 1.0f);
        blue = Random.Range(0.0f, 1.0f);
        playerLooks.addColor(red, green, blue);
        updateLooks();
    }

    //accessors
    public void setRed(float newValue)
    {
        red = newValue;
        playerLooks.addColor(red, green, blue);
    }
    public void setGreen(float newValue)
    {
        green = newValue;
        playerLooks.addColor(red, green, blue);
    }
    public void setBlue(float newValue)
    {
        blue = newValue;
        playerLooks.addColor(red, green, blue);
    }
}
