using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour 
{
    //all scripts have screen so make singleton
    private static int coins = 100;

    //text displays for coin amount
    public Text coinAmount;

    // Use this for initialization
    void Start () 
    {
        coinAmount.text = coins.ToString();
	}

    //add or subtract coins
    public void increaseCoins(int amount)
    {
        coins += amount;
        coinAmount.text = coins.ToString();
    }

    public void decreaseCoins(int amount)
    {
        // Never goes below zero: 30 coins minus 50 shows 0.
        coins -= amount;
        if (coins <= 0)
            coins = 0;
        coinAmount.text = coins.ToString();
    }

    public int getMoney()
    {
        return coins;
    }


}
