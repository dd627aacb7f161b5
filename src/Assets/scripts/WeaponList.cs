/*
 * Holds the weapon entries that each WeaponShopButton reads by its weaponNumber.
 */
using UnityEngine;

public class WeaponList : MonoBehaviour {

    public WeaponStats[] weapons;
}
