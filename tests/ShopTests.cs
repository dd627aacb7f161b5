/*
 * Checks the blacksmith, armoury and church shops: leaving back to the town, buying and equipping
 * weapons and shields, potions capped at five, and a blessing bought once. Game.Coins first sets
 * the purse to 100, so each price shows as an exact difference. Some tests set PlayerStats fields
 * before loading a shop, and that shop shows those values right away.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    [Fact]
    public void LeavingAShopReturnsToTheTownHeCameFrom()
    {
        Game.Load("Town02");
        // Entering a shop from Town02 and pressing F twice comes back to Town02, with the player
        // standing at that shop's spawn point.
        Game.Play("enter DesertBlacksmith Player", "press F", "release F");
        Assert.Equal("Blacksmith", Game.Scene);
        Game.Play("press F", "release F");
        Assert.Equal("Town02", Game.Scene);
        Assert.Equal(Game.Find("spawnDesertBlacksmith").transform.position, Game.Find("Player").transform.position);
    }

    [Fact]
    public void WeaponsAreBoughtOnceAndEquipped()
    {
        Game.Load("Blacksmith");
        Money money = Game.Coins(100);
        Game.Play("wait 1");
        // The basic axe is equipped from the start. Hovering swaps the description for damage and
        // attack speed, and leaving restores the weapon's own text.
        Assert.Equal("EQUIPPED", Game.Text("BasicAxe/cost"));
        Assert.Equal("Medium Axe", Game.Text("MediumAxe/name"));
        Assert.Equal("40", Game.Text("MediumAxe/cost"));
        Game.Play("click MediumAxe HoverEnter");
        Assert.Equal("Damage:\n4 - 7\n\nAttack Speed:\n1.2", Game.Text("MediumAxe/description"));
        Game.Play("click MediumAxe HoverExit");
        Assert.Equal(Scenes.weapons[1].weaponDescription, Game.Text("MediumAxe/description"));

        // Buying the medium axe for 40 and then the short sword for 30 leaves 30 of 100. The last
        // weapon bought is equipped, and earlier ones are marked PURCHASED.
        Game.Play("click MediumAxe OnClick", "click ShortSword OnClick", "wait 1");
        Assert.Equal(30, money.getMoney());
        Assert.Equal("EQUIPPED", Game.Text("ShortSword/cost"));
        Assert.Equal("PURCHASED", Game.Text("MediumAxe/cost"));
        // Clicking a weapon already owned equips it again at no cost.
        Game.Play("click MediumAxe OnClick", "wait 1");
        Assert.Equal(30, money.getMoney());
        Assert.Equal("EQUIPPED", Game.Text("MediumAxe/cost"));
        Assert.Equal("PURCHASED", Game.Text("ShortSword/cost"));
        Assert.Equal("Medium Axe", Game.Get<SpriteRenderer>("Player/weapon").sprite.name);

        // The katana costs 120, more than the 30 left, so nothing is bought and its button presses
        // red.
        Game.Play("click Katana OnClick", "wait 1");
        Assert.Equal(30, money.getMoney());
        Assert.Equal("120", Game.Text("Katana/cost"));
        Assert.Equal(Color.red, Game.Get<Button>("Katana").colors.pressedColor);

        // Ownership and the equipped choice are still there after the shop is loaded again.
        Game.Load("Blacksmith");
        Game.Play("wait 1");
        Assert.Equal("EQUIPPED", Game.Text("MediumAxe/cost"));
        Assert.Equal("PURCHASED", Game.Text("ShortSword/cost"));
    }

    [Fact]
    public void ThePageButtonSwapsTheAxesAndSwords()
    {
        Game.Load("Blacksmith");
        Assert.Equal("Next", Game.Text("PageButton/text"));
        // swapPage switches the panels. The shown panel gets alpha 1 and takes input, the hidden
        // one gets alpha 0 and takes none, and the button text flips between Next and Back.
        Game.Play("click PageButton swapPage");
        CanvasGroup axes = Game.Get<CanvasGroup>("AxePanel"), swords = Game.Get<CanvasGroup>("SwordPanel");
        Assert.Equal("Back", Game.Text("PageButton/text"));
        Assert.Equal((0f, false, 1f, true, true), (axes.alpha, axes.interactable, swords.alpha, swords.interactable, swords.blocksRaycasts));
        Game.Play("click PageButton swapPage");
        Assert.Equal("Next", Game.Text("PageButton/text"));
        Assert.Equal((1f, true, 0f, false, false), (axes.alpha, axes.interactable, swords.alpha, swords.interactable, swords.blocksRaycasts));
    }

    [Fact]
    public void ShieldsAreBoughtOnceAndTheWoodShieldIsOwned()
    {
        Game.Load("Armoury");
        Money money = Game.Coins(100);
        Game.Play("wait 1");
        Assert.Equal("EQUIPPED", Game.Text("WoodShield/cost"));
        // The round shield costs 30, leaving 70 of 100. Going back to the wood shield is free
        // because it is already owned.
        Game.Play("click RoundShield HoverEnter");
        Assert.Equal("Defense:\n2", Game.Text("RoundShield/description"));
        Game.Play("click RoundShield OnClick", "wait 1");
        Assert.Equal(70, money.getMoney());
        Assert.Equal("EQUIPPED", Game.Text("RoundShield/cost"));
        Assert.Equal("PURCHASED", Game.Text("WoodShield/cost"));
        Assert.Equal("Round Shield", Game.Get<SpriteRenderer>("Player/shield").sprite.name);
        Game.Play("click WoodShield OnClick", "wait 1");
        Assert.Equal(70, money.getMoney());
        Assert.Equal("EQUIPPED", Game.Text("WoodShield/cost"));
    }

    [Fact]
    public void PotionsAreSoldUpToFive()
    {
        // Starting from 3 potions, three clicks reach the limit of 5 and leave 70 coins. The count
        // shows grey at 4 and green at 5.
        PlayerStats.strengthPotions = 3;
        Game.Load("Church");
        Money money = Game.Coins(100);
        Assert.Equal("3", Game.Text("StrengthPotion/inInventory"));
        Game.Play("click StrengthPotion OnClick");
        Assert.Equal("4", Game.Text("StrengthPotion/inInventory"));
        Assert.Equal(Color.grey, Game.Get<Text>("StrengthPotion/inInventory").color);
        Game.Play("click StrengthPotion OnClick", "click StrengthPotion OnClick");
        Assert.Equal(5, PlayerStats.strengthPotions);
        Assert.Equal(70, money.getMoney());
        Assert.Equal(Color.green, Game.Get<Text>("StrengthPotion/inInventory").color);
    }

    [Fact]
    public void ABlessingIsBoughtOnceAndShowsInTheInventory()
    {
        PlayerStats.luckBlessing = false;
        Game.Load("Church");
        Money money = Game.Coins(100);
        // Two clicks leave 75 coins and set the blessing. The town's inventory panel then shows it
        // green.
        Game.Play("click LuckBlessing OnClick", "click LuckBlessing OnClick");
        Assert.Equal(75, money.getMoney());
        Assert.True(PlayerStats.luckBlessing);
        Assert.Equal(Color.green, Game.Get<Button>("LuckBlessing").colors.highlightedColor);

        Game.Load("Town01");
        Assert.Equal(Color.green, Game.Get<Image>("inventoryPanel/LuckBlessing").color);
    }
}
