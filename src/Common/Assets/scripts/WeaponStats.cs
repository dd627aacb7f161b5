/*
 * Weapon asset data; PlayerStats rolls damage from damageMin to damageMax inclusive, plus
 * strength.
 */
using UnityEngine;

[System.Serializable]
public class WeaponStats : ScriptableObject {

    public string weaponName;
    public int cost;
    public string weaponDescription;    
    public Sprite image;
    public float attackSpeed;
    public int damageMin;
    public int damageMax;
}
