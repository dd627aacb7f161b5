/*
 * Drives one potion entry in the church shop: it loads its PotionObject from the PotionList on the
 * Canvas by potionNumber, shows its details, and shows how many of that potion PlayerStats holds.
 * OnClick buys one potion when the player can afford it and holds fewer than five, then setButton
 * rereads the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChurchShopButton : MonoBehaviour
{
    public PlayerStats stats;
    public int potionNumber;
    public Text potionName;
    public Text description;
    public Text cost;
    public Text inInventory;
    public Image imageDisplay;

    private PotionObject[] potions;

    public Money money;
    private int price;

    public Button shopButton;
    private ColorBlock block;
    /// <summary>
    /// Holds the last count read by setButton; OnClick uses it for the cap of five. It stays 0 for
    /// a potion name that none of the branches match.
    /// </summary>
    private int currentAmount;

    // Use this for initialization
    void Start()
    {
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        potions = GameObject.Find("Canvas").GetComponent<PotionList>().potions;

        price = potions[potionNumber].cost;

        block = new ColorBlock();
        block = shopButton.colors;

        setButton();
    }

    // Update is called once per frame
    void Update()
    {
        // The pressed colour shows only whether the player can afford the potion; the cap of five
        // is not reflected here.
        if (money.getMoney() >= price)
        {
            block.pressedColor = Color.gray;
            shopButton.colors = block;
        }
        else
        {
            block.pressedColor = Color.red;
            shopButton.colors = block;
        }
    }

    private void setButton()
    {
        potionName.text = potions[potionNumber].potionName;
        description.text = potions[potionNumber].potionDescription;
        cost.text = potions[potionNumber].cost.ToString();
        imageDisplay.sprite = potions[potionNumber].image;

        if(potionName.text == "Health Potion")
        {
            inInventory.text = stats.getHealthPot().ToString();
            // The count is parsed back from text that was just written from an int, so it equals
            // the getter's value.
            currentAmount = System.Int32.Parse(inInventory.text);

        }else if(potionName.text == "Strength Potion")
        {
            inInventory.text = stats.getStrengthPot().ToString();
            currentAmount = System.Int32.Parse(inInventory.text);

        }else if(potionName.text == "Defense Potion")
        {
            inInventory.text = stats.getDefensePot().ToString();
            currentAmount = System.Int32.Parse(inInventory.text);

        }else if(potionName.text == "Agility Potion")
        {
            inInventory.text = stats.getAgilityPot().ToString();
            currentAmount = System.Int32.Parse(inInventory.text);
        }

        // Five or more turns the count green; for example, 5 shows green and 4 shows grey.
        if(currentAmount >= 5)
        {
            inInventory.color = Color.green;
        }
        else
        {
            inInventory.color = Color.grey;
        }
    }

    public void OnClick()
    {
        
        if (money.getMoney() >= price)
        {
            // Example: with currentAmount at 4, the coins are taken and one potion is added; once
            // setButton reads 5, later clicks charge nothing.
            if(currentAmount < 5)
            {
                money.decreaseCoins(price);

                if (potionName.text == "Health Potion")
                {
                    stats.addHealthPot(1);

                }
                else if (potionName.text == "Strength Potion")
                {
                    stats.addStrengthPot(1);

                }
                else if (potionName.text == "Defense Potion")
                {
                    stats.addDefensePot(1);

                }
                else if (potionName.text == "Agility Potion")
                {
                    stats.addAgilityPot(1);
                }

                // Rereading the count here makes the cap and the colour reflect the purchase at
                // once.
                setButton();
            }
            
        }
    }
}
