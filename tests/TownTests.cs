/*
 * Checks Town01: walking, facing, the swing and the block, the camera following the player, doors
 * with their prompts and F to go through, the portrait with its inventory panel, and buying and
 * spending stat points. Position reads the transform again each time, so every check sees where
 * the last commands left the object.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownTests
{
    private static Vector3 Position(string path)
    {
        return Game.Find(path).transform.position;
    }

    [Fact]
    public void ThePlayerWalksTurnsSwingsAndBlocks()
    {
        Game.Load("Town01");
        Transform turned = Game.Find("Player").transform;
        turned.position = new Vector3(0, 0, 0);
        turned.rotation = Quaternion.Euler(0, 0, -10);
        // After 150 waits a tilt of -10 is kept as 350. The camera sits at the player's position
        // plus (0, 0.08, -10), to within 0.01.
        Game.Play("wait 150");
        Assert.Equal(350, turned.rotation.eulerAngles.z, 2);
        Assert.True(Vector3.Distance(Position("Player") + new Vector3(0, .08f, -10), Position("Main Camera")) < 0.01f);
        turned.rotation = Quaternion.identity;

        float x = Position("Player").x, y = Position("Player").y;
        Game.Play("press D", "wait 10", "release D");
        Assert.True(Position("Player").x > x);
        Assert.True(Position("Main Camera").x > x);
        x = Position("Player").x;
        // Walking left makes localScale.x negative, so facing is shown by mirroring the player.
        Game.Play("press A", "wait 10", "release A");
        Assert.True(Position("Player").x < x);
        Assert.True(Game.Find("Player").transform.localScale.x < 0);
        Game.Play("press W", "wait 10", "release W");
        Assert.True(Position("Player").y > y);

        // The town swing follows the arena's rule: no second attack until 50 waits have passed.
        Game.Play("press Space");
        Assert.Equal(true, Game.Animated("Player", "attack"));
        Game.Play("release Space", "press Space");
        Assert.Equal(false, Game.Animated("Player", "attack"));
        Game.Play("release Space", "wait 50", "press Space");
        Assert.Equal(true, Game.Animated("Player", "attack"));
        Game.Play("release Space");

        // Holding E stops walking. One wait after E is released, with A still held, velocity x is
        // -4.
        Game.Play("press E", "press A", "wait 5");
        Assert.Equal(true, Game.Animated("Player", "block"));
        Assert.Equal(0, Game.Get<Rigidbody2D>("Player").velocity.x);
        Game.Play("release E", "wait 1");
        Assert.Equal(-4, Game.Get<Rigidbody2D>("Player").velocity.x);
        Game.Play("release A");
    }

    [Fact]
    public void DoorsTellTheirWayAndFLeadsThrough()
    {
        Game.Load("Town01");
        // The NextTown door shows its prompt and clears it on exit. MainSpawn shows no prompt, and
        // F there keeps the scene. The church has its own prompt: F enters, and F again returns
        // the player to the church's spawn point.
        Game.Play("enter NextTown Player");
        Assert.Equal("PRESS [F] TO LEAVE TOWN", Game.Text("DoorText"));
        Game.Play("exit NextTown Player");
        Assert.Equal("", Game.Text("DoorText"));
        Game.Play("enter MainSpawn Player", "press F", "release F");
        Assert.Equal("", Game.Text("DoorText"));
        Assert.Equal("Town01", Game.Scene);
        Game.Play("exit MainSpawn Player");

        Game.Play("enter Church Player");
        Assert.Equal("Press [F] to Enter", Game.Text("DoorText"));
        Game.Play("press F", "release F");
        Assert.Equal("Church", Game.Scene);
        Game.Play("press F", "release F");
        Assert.Equal("Town01", Game.Scene);
        Assert.Equal(Position("spawnChurch"), Position("Player"));
    }

    [Fact]
    public void ThePortraitShowsTheCharacterAndOpensTheInventory()
    {
        Game.Load("CharacterCreator");
        // Done with no changes still reaches the town. There, health reads 60 / 60, the bar is
        // full at fill 1 and the inventory is hidden at alpha 0.
        Game.Play("click Done OnClickDone");
        Game.Load("Town01");
        Game.Play("wait 1");
        Assert.Equal(PlayerStats.playerName ?? "", Game.Text("portraitButton/Name"));
        Assert.Equal("60 / 60", Game.Text("portraitButton/Health"));
        Assert.Equal(1, Game.Get<Image>("healthBarFullp").fillAmount);
        Assert.Equal(0, Game.Get<CanvasGroup>("inventoryPanel").alpha);

        // The portrait button toggles the inventory panel between shown and interactive, and
        // hidden and not interactive.
        Game.Play("click portraitButton OnClick");
        CanvasGroup inventory = Game.Get<CanvasGroup>("inventoryPanel");
        Assert.Equal(1, inventory.alpha);
        Assert.True(inventory.interactable);
        Assert.Equal("5", Game.Text("inventoryPanel/Luck"));
        Assert.Equal(PlayerStats.healthPotions.ToString(), Game.Text("inventoryPanel/HealthPotions"));
        Game.Play("click portraitButton OnClick");
        Assert.Equal(0, inventory.alpha);
        Assert.False(inventory.interactable);
    }

    [Fact]
    public void StatPointsAreBoughtAndSpent()
    {
        Game.Load("Town01");
        Money money = Game.Get<Money>("Text_ Coin Counter");
        // Adds exactly one price, read from Cost, to the purse. A buy takes that price, raises
        // Cost by 3 and adds one unallocated point, which shows inc_vit.
        int price = int.Parse(Game.Text("Cost"));
        money.increaseCoins(price);
        int coins = money.getMoney();
        int vitality = PlayerStats.vitality;
        Portrait.unallocatedStats = 0;
        Game.Play("click buyStatPoint OnClick");
        Assert.Equal(coins - price, money.getMoney());
        Assert.Equal((price + 3).ToString(), Game.Text("Cost"));
        Assert.Equal(1, Portrait.unallocatedStats);
        Assert.True(Game.Find("inc_vit").activeInHierarchy);

        // Maximum health is 10 plus 10 per vitality point. With vitality 5, one more point gives
        // 70, and spending it also refills health from 67 to 70.
        float full = 10 + (vitality + 1) * 10;
        PlayerStats.curHealth = full - 3;
        Game.Play("click buyStatPoint inc_vit");
        Assert.Equal(vitality + 1, PlayerStats.vitality);
        Assert.Equal(full, PlayerStats.maxHealth);
        Assert.Equal(full, PlayerStats.curHealth);
        Assert.Equal(0, Portrait.unallocatedStats);
        Assert.Null(GameObject.Find("inc_vit"));

        // With no points left, inc_str changes nothing.
        Game.Play("click buyStatPoint inc_str");
        Assert.Equal(vitality + 1, PlayerStats.vitality);
        Assert.Equal(0, Portrait.unallocatedStats);

        // Leaves exactly the old price, 3 short of the new one, so the buy is refused. The coins
        // are then put back.
        money.decreaseCoins(money.getMoney() - price);
        Game.Play("click buyStatPoint OnClick");
        Assert.Equal(price, money.getMoney());
        Assert.Equal(0, Portrait.unallocatedStats);
        money.increaseCoins(coins);
    }
}
