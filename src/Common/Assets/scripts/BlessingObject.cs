/*
 * Blessing asset data: two stat names, buff amount, cost, description, sprite and purchased flag.
 */
using UnityEngine;

[System.Serializable]
public class BlessingObject : ScriptableObject
{
    public string blessingName;
    public string stat1;
    public string stat2;
    public int buffAmount;
    public int cost;
    public string blessingDescription;
    public Sprite image;
    public bool purchased;
}
