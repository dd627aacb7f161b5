/*
 * Holds the armour entries that each ArmouryShopButton reads by index.
 */
using UnityEngine;

public class ArmourList : MonoBehaviour {

    public ArmourStats[] armours;
}
