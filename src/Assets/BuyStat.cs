/*
 * Sells stat points for coins and spends them on player attributes. OnClick trades coins for an
 * unallocated point held on Portrait, and each inc_ method turns one point into a PlayerStats
 * attribute and then refreshes the Portrait inventory view. Update tints the buy button's pressed
 * colour green or red, depending on whether the coins cover the current price.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyStat : MonoBehaviour
{
    private Money money;
    private Text cost;

    private Button statButton;
    private ColorBlock block;
    /// <summary>
    /// Static, so the raised price is shared by every BuyStat and lasts as long as the class stays
    /// loaded.
    /// </summary>
    private static int price = 10;
    private Portrait portrait;
    private PlayerStats stats;

    // Start is called before the first frame update
    void Start()
    {
        cost   = GameObject.Find("Cost").GetComponent<Text>();
        money  = GameObject.Find("Text_ Coin Counter").GetComponent<Money>();
        stats  = GameObject.Find("Player").GetComponent<PlayerStats>();
        portrait = GameObject.Find("portraitButton").GetComponent<Portrait>();
        statButton = GameObject.Find("buyStatPoint").GetComponent<Button>();
        cost.text  = price.ToString();

        block = new ColorBlock();
        // ColorBlock is a struct, so edits to this copy take effect only when it is assigned back
        // to statButton.colors.
        block = statButton.colors;
    }

    // Update is called once per frame
    void Update()
    {
        if(money.getMoney() >= price)
        {
            block.pressedColor = Color.green;
            statButton.colors =block;
        }
        else
        {
            block.pressedColor = Color.red;
            statButton.colors = block;
        }
    }

    public void OnClick()
    {
        if (money.getMoney() >= price)
        {
            money.decreaseCoins(price);
            Portrait.unallocatedStats += 1;
            // Each purchase raises the price by 3, e.g. 10, then 13, then 16; the new price is
            // parsed back from the displayed text.
            cost.text = (price + 3).ToString();
            price = int.Parse(cost.text);
            portrait.setInventory();
            
        }
    }

    public void inc_vit()
    {
        // With no unallocated points the call does nothing.
        if(Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats -= 1;
            PlayerStats.vitality++;
            // Vitality also heals 10, capped at maxHealth after the increment.
            PlayerStats.curHealth += 10;
            portrait.setInventory();
            if(PlayerStats.curHealth > PlayerStats.maxHealth)
            {
                PlayerStats.curHealth = PlayerStats.maxHealth;
            }

        }
    }

    public void inc_str()
    {
        if(Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats -= 1;
            PlayerStats.strength++;
            portrait.setInventory();
        }
    }

    public void inc_def()
    {
        if(Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats -= 1;
            PlayerStats.defense++;
            portrait.setInventory();
        }

    }

    public void inc_agi()
    {
        if(Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats -= 1;
            PlayerStats.agility++;
            portrait.setInventory();
        }
    }

    public void inc_luc()
    {
        if(Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats -= 1;
            PlayerStats.luck++;
            portrait.setInventory();
        }
    }



}
