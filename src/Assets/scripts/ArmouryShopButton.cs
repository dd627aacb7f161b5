/*
 * Drives one armoury shop entry: it reads its ArmourStats from the ArmourList on the Canvas by
 * armourNumber, fills in the name, description and sprite, and each frame relabels the cost text
 * as a price, PURCHASED or EQUIPPED. OnClick buys the armour when the player can afford it, or
 * equips it when it is already owned. Ownership is recorded in static per-shield flags, so buttons
 * created after a later scene load start with purchased set again. The cost text also acts as
 * state, since both Update and OnClick branch on its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmouryShopButton : MonoBehaviour {

    public PlayerStats stats;
    public int armourNumber;
    public Text armourName;
    public Text description;
    public Text cost;
    public Image imageDisplay;

    private ArmourStats[] armours;

    public Money money;
    private int price;

    public Button shopButton;
    private ColorBlock block;

    public bool purchased = false;

	// Use this for initialization
	void Start () {
        // Start overwrites any stats set in the Inspector with the component on the object named
        // Player.
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        armours = GameObject.Find("Canvas").GetComponent<ArmourList>().armours;

        // The price is cached once here and used for every later affordability check.
        price = armours[armourNumber].cost;

        setButton();

        block = new ColorBlock();
        block = shopButton.colors;

        // Ownership is matched by exact shield name, so an entry whose name is not one of these
        // six never starts as purchased.
        if (armours[armourNumber].armourName == "Wood Shield" && purchasedWood)
        {
            purchased = true;
        }
        else if (armours[armourNumber].armourName == "Round Shield" && purchasedRound)
        {
            purchased = true;
        }
        else if (armours[armourNumber].armourName == "Spider Shield" && purchasedSpider)
        {
            purchased = true;
        }
        else if (armours[armourNumber].armourName == "Stone Shield" && purchasedStone)
        {
            purchased = true;
        }
        else if (armours[armourNumber].armourName == "Engraved Stone Shield" && purchasedEngraved)
        {
            purchased = true;
        }
        else if (armours[armourNumber].armourName == "Plate Shield" && purchasedPlate)
        {
            purchased = true;
        }
    }
	
    // Update is called once per frame
	void Update () {

        // Owned entries keep the grey pressed colour even when the player cannot afford them; only
        // an unowned, unaffordable entry flashes red.
        if (money.getMoney() >= price || cost.text == "PURCHASED" || cost.text == "EQUIPPED")
        {
            block.pressedColor = Color.gray;
            shopButton.colors = block;

            if (cost.text == "EQUIPPED")
            {
                cost.color = Color.green;
            }
            else
            {
                cost.color = Color.black;
            }
        }
        else
        {
            block.pressedColor = Color.red;
            shopButton.colors = block;
        }

        // The equipped check comes first, so a shield that is both owned and worn shows EQUIPPED.
        if (stats.getShield().armourName == armours[armourNumber].armourName)
        {
            cost.text = "EQUIPPED";
        }
        else if (purchased)
        {
            cost.text = "PURCHASED";
        }
        else
        {
            cost.text = armours[armourNumber].cost.ToString();
        }
            
    }

    private void setButton()
    {
        armourName.text = armours[armourNumber].armourName;
        description.text = armours[armourNumber].armourDescription;
        imageDisplay.sprite = armours[armourNumber].image;
    }

    public void OnClick()
    {
        // Example: with 40 coins and a price of 50, nothing is charged; if the label reads
        // PURCHASED, the else branch equips the shield for free, and an EQUIPPED label does
        // nothing.
        if (money.getMoney() >= price && cost.text != "PURCHASED" && cost.text != "EQUIPPED")
        {
            money.decreaseCoins(price);
            stats.setShield(armours[armourNumber]);
            cost.color = Color.green;
            purchased = true;

            // The flag is chosen from the shield just set, which is this entry's armour.
            if (stats.getShield().armourName == "Wood Shield")
            {
                purchasedWood = true;
            }
            else if (stats.getShield().armourName == "Round Shield")
            {
                purchasedRound = true;
            }
            else if (stats.getShield().armourName == "Spider Shield")
            {
                purchasedSpider = true;
            }
            else if (stats.getShield().armourName == "Stone Shield")
            {
                purchasedStone = true;
            }
            else if (stats.getShield().armourName == "Engraved Stone Shield")
            {
                purchasedEngraved = true;
            }
            else if (stats.getShield().armourName == "Plate Shield")
            {
                purchasedPlate = true;
            }
        }
        else if (cost.text == "PURCHASED")
        {
            stats.setShield(armours[armourNumber]);
            cost.text = "EQUIPPED";
        }
    }

    public void HoverEnter()
    {
        description.text = "Defense:\n" + armours[armourNumber].defenseBonus;
    }

    public void HoverExit()
    {
        description.text = armours[armourNumber].armourDescription;
    }

    /// <summary>
    /// These are static, so they outlive this component and are shared by every ArmouryShopButton;
    /// only the wood shield starts owned.
    /// </summary>
    private static bool purchasedRound;
    private static bool purchasedSpider;
    private static bool purchasedStone;
    private static bool purchasedEngraved;
    private static bool purchasedPlate;
    private static bool purchasedWood = true;
}
