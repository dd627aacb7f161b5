/*
 * Drives one weapon shop entry the same way as the armoury buttons, but for WeaponStats taken from
 * the WeaponList on the Canvas. Each frame the cost text shows the price, PURCHASED or EQUIPPED.
 * OnClick buys and equips the weapon when it is affordable and unowned, or equips an owned weapon
 * for free. Ownership is kept in static flags per weapon name, so it carries over to buttons
 * rebuilt after a scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponShopButton : MonoBehaviour {

    public PlayerStats stats;
    public int weaponNumber;
    public Text wepName;
    public Text description;
    public Text cost;
    public Image imageDisplay;

    private WeaponStats[] weapons;
    
    public Money money;
    private int price;

    public Button shopButton;
    private ColorBlock block;

    public bool purchased = false;

	// Use this for initialization
	void Start () {
        // Replaces any stats set in the Inspector with the PlayerStats on the object named Player.
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        weapons = GameObject.Find("Canvas").GetComponent<WeaponList>().weapons;

        // The price is read once here and used for every later affordability check.
        price = weapons[weaponNumber].cost;

        setButton();

        block = new ColorBlock();
        block = shopButton.colors;

        // Axes and swords are checked in two separate chains; a name matches at most one of them,
        // so the result is the same as a single chain.
        if(weapons[weaponNumber].weaponName == "Basic Axe" && purchasedBasicAxe)
        {
            purchased = true;
            
        }
        else if(weapons[weaponNumber].weaponName == "Medium Axe" && purchasedMedAxe)
        {
            purchased = true;

        }
        else if(weapons[weaponNumber].weaponName == "Heavy Axe" && purchasedHeavyAxe)
        {
            purchased = true;
        }

        if(weapons[weaponNumber].weaponName == "Short Sword" && purchasedShortSword)
        {
            purchased = true;

        }
        else if (weapons[weaponNumber].weaponName == "Long Sword" && purchasedLongSword)
        {
            purchased = true;

        }
        else if (weapons[weaponNumber].weaponName == "Katana" && purchasedKatana)
        {
            purchased = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
        
        // Once a weapon is owned, its button keeps the grey pressed colour whatever the coin
        // count; EQUIPPED text is green and any other label is black.
        if(money.getMoney() >= price || cost.text == "PURCHASED" || cost.text == "EQUIPPED")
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

        // The worn weapon takes priority over purchased, so it shows EQUIPPED.
        if(stats.getWeapon().weaponName == weapons[weaponNumber].weaponName)
        {
            cost.text = "EQUIPPED";
        }
        else if (purchased)
        {
            cost.text = "PURCHASED";
        }
        else
        {
            cost.text = weapons[weaponNumber].cost.ToString();
        }
    }

    private void setButton()
    {
        wepName.text = weapons[weaponNumber].weaponName;
        description.text = weapons[weaponNumber].weaponDescription;
        imageDisplay.sprite = weapons[weaponNumber].image;
    }

    public void OnClick()
    {
        // Example: with 120 coins and a price of 100, an unowned weapon costs 100 and is equipped;
        // a PURCHASED label skips the charge and equips through the else branch, and an EQUIPPED
        // label does nothing.
        if(money.getMoney() >= price && cost.text != "PURCHASED" && cost.text != "EQUIPPED")
        {
            money.decreaseCoins(price);
            stats.setWeapon(weapons[weaponNumber]);
            cost.color = Color.green;
            purchased = true;

            // The flag is picked from the weapon just equipped, which is this entry's weapon.
            if (stats.getWeapon().weaponName == "Basic Axe")
            {
                purchasedBasicAxe = true;

            }
            else if (stats.getWeapon().weaponName == "Medium Axe")
            {
                purchasedMedAxe = true;

            }
            else if (stats.getWeapon().weaponName == "Heavy Axe")
            {
                purchasedHeavyAxe = true;
            }else if (stats.getWeapon().weaponName == "Short Sword")
            {
                purchasedShortSword = true;
            }
            else if (stats.getWeapon().weaponName == "Long Sword")
            {
                purchasedLongSword = true;
            }
            else if (stats.getWeapon().weaponName == "Katana")
            {
                purchasedKatana = true;
            }
        }
        else if(cost.text == "PURCHASED")
        {
            stats.setWeapon(weapons[weaponNumber]);
            cost.text = "EQUIPPED";
            
        }
    }

    /// <summary>
    /// Shows the weapon's stats while hovered; HoverExit restores the description.
    /// </summary>
    public void HoverEnter()
    {
        description.text = "Damage:\n" + weapons[weaponNumber].damageMin + " - " + weapons[weaponNumber].damageMax + "\n\nAttack Speed:\n" + weapons[weaponNumber].attackSpeed;
    }

    public void HoverExit()
    {
        description.text = weapons[weaponNumber].weaponDescription;
    }

    /// <summary>
    /// These are static and shared by every WeaponShopButton, so ownership outlives scene loads;
    /// every weapon starts unowned.
    /// </summary>
    private static bool purchasedBasicAxe = false;
    private static bool purchasedMedAxe;
    private static bool purchasedHeavyAxe;
    private static bool purchasedShortSword;
    private static bool purchasedLongSword;
    private static bool purchasedKatana;
}
