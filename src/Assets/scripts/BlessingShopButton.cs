/*
 * Drives one blessing entry in the shop: it takes its BlessingObject from the blessings array of
 * the PotionList on the Canvas and shows its name, description, price and sprite. Once the player
 * holds that blessing, the button is tinted. OnClick charges the price only while the matching
 * PlayerStats blessing is still unset, then setButton refreshes the tint. Blessings are told apart
 * by their displayed name.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlessingShopButton : MonoBehaviour
{
    private BlessingObject[] blessings;
    public PlayerStats stats;
    public int blessingNumber;
    public Text blessingName;
    public Text description;
    public Text cost;
    public Image imageDisplay;

    public Money money;
    private int price;

    public Button shopButton;
    private ColorBlock block;

    public bool activated = false;
    private Color color;

    // Use this for initialization
    void Start()
    {
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        blessings = GameObject.Find("Canvas").GetComponent<PotionList>().blessings;

        price = blessings[blessingNumber].cost;

        block = new ColorBlock();
        block = shopButton.colors;

        // This colour becomes the normal button colour once the blessing is owned.
        color = new Color(.04f, .40f, .16f);

        setButton();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the pressed colour reacts to money; it stays grey after buying as long as the price
        // is still affordable.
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
        blessingName.text = blessings[blessingNumber].blessingName;
        description.text = blessings[blessingNumber].blessingDescription;
        cost.text = blessings[blessingNumber].cost.ToString();
        imageDisplay.sprite = blessings[blessingNumber].image;

        // The text set just above is the blessing name, so these checks compare the entry's own
        // name; any other name leaves the colours unchanged.
        if (blessingName.text == "Offense Blessing" && stats.getOffenseBlessing())
        {
            block.normalColor = color;
            block.highlightedColor = Color.green;
            shopButton.colors = block;
        }
        else if (blessingName.text == "Defense Blessing" && stats.getDefenseBlessing())
        {
            block.normalColor = color;
            block.highlightedColor = Color.green;
            shopButton.colors = block;
        }
        else if (blessingName.text == "Luck Blessing" && stats.getLuckBlessing())
        {
            block.normalColor = color;
            block.highlightedColor = Color.green;
            shopButton.colors = block;
        }

    }

    public void OnClick()
    {
        
        // Nothing is charged for an owned blessing or an unknown name, because each branch both
        // sets the flag and takes the coins.
        if (money.getMoney() >= price)
        {
            if (blessingName.text == "Offense Blessing" && !stats.getOffenseBlessing())
            {
                stats.setOffenseBlessing(true);
                money.decreaseCoins(price);
            }else if(blessingName.text == "Defense Blessing" && !stats.getDefenseBlessing())
            {
                stats.setDefenseBlessing(true);
                money.decreaseCoins(price);
            }else if(blessingName.text == "Luck Blessing" && !stats.getLuckBlessing())
            {
                stats.setLuckBlessing(true);
                money.decreaseCoins(price);
            }

            setButton();
        }
    }
}
