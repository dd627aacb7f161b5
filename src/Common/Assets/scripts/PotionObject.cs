/*
 * Potion asset data: stat name, buff amount, cost, description, sprite and inventory count.
 */
using UnityEngine;

[System.Serializable]
public class PotionObject : ScriptableObject{

    public string potionName;
    public string stat;
    public int buffAmount;
    public int cost;
    public string potionDescription;
    public Sprite image;
    public int inInventory;
}
