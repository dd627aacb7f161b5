/*
 * Holds the potion and blessing entries read by the church and blessing shop buttons.
 */
using UnityEngine;

public class PotionList : MonoBehaviour {

    public PotionObject[] potions;
    public BlessingObject[] blessings;
}
