/*
 * Checks the main menu's Play button, the character creator's stat points and looks, and the Done
 * button's move into Town01. Commands of the form "click Object Method argument" press the
 * creator's buttons. The results are read both from the UI texts and from the static fields of
 * PlayerStats and ChooseCharStats.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests
{
    [Fact]
    public void PlayStartsTheCharacterCreator()
    {
        Game.Load("MainMenu");
        Game.Play("click Play OnClickPlay");
        Assert.Equal("CharacterCreator", Game.Scene);
    }

    [Fact]
    public void StatPointsAreSharedOutAndReachPlayerStats()
    {
        // A new creator starts with 10 unallocated points and strength 5. One inc_str gives
        // strength 6 with 9 points left, and maximum health reads 60.
        Game.Load("CharacterCreator");
        Assert.Equal("Unallocated: 10", Game.Text("Stats/Unallocated"));
        Game.Play("click Stats inc_str");
        Assert.Equal("Strength: 6", Game.Text("Stats/Strength"));
        Assert.Equal("Unallocated: 9", Game.Text("Stats/Unallocated"));
        Assert.Equal(6, PlayerStats.strength);
        Assert.Equal(60, PlayerStats.maxHealth);
    }

    [Fact]
    public void NoStatGoesBelowOneAndNoPointIsSpentTwice()
    {
        Game.Load("CharacterCreator");
        // Five decrements from 5 stop at 1, so 4 points come back and the fifth click is refused:
        // 10 + 4 = 14 unallocated.
        for (int i = 0; i < 5; i++) Game.Play("click Stats dec_def");
        Assert.Equal("Defense: 1", Game.Text("Stats/Defense"));
        Assert.Equal("Unallocated: 14", Game.Text("Stats/Unallocated"));
        // Fifteen agility clicks with 14 points spend them all: 5 + 14 = 19, and the fifteenth
        // click changes nothing.
        for (int i = 0; i < 15; i++) Game.Play("click Stats inc_agi");
        Assert.Equal("Agility: 19", Game.Text("Stats/Agility"));
        Assert.Equal("Unallocated: 0", Game.Text("Stats/Unallocated"));
        Assert.Equal(19, PlayerStats.agility);
    }

    [Fact]
    public void RandomStatsShareOutThirtyPoints()
    {
        Game.Load("CharacterCreator");
        // Random stats spend every point. The five stats sum to 35, and each is at least 1.
        Game.Play("click Stats randomStats");
        Assert.Equal("Unallocated: 0", Game.Text("Stats/Unallocated"));
        int[] stats = { PlayerStats.vitality, PlayerStats.strength, PlayerStats.defense, PlayerStats.agility, PlayerStats.luck };
        Assert.Equal(35, stats.Sum());
        Assert.All(stats, s => Assert.True(s >= 1));
    }

    [Fact]
    public void LooksCycleAndTintAndCarryIntoTheTown()
    {
        Game.Load("CharacterCreator");
        Game.Play("click Looks randomAppearance");
        Color random = Game.Get<SpriteRenderer>("CharacterDisplay/body").color;
        // setRed changes only the red channel of the current body color and keeps green and blue
        // from the random look.
        Game.Play("click Looks setRed 0.25");
        Assert.Equal(new Color(0.25f, random.g, random.b), Game.Get<SpriteRenderer>("CharacterDisplay/body").color);

        Game.Load("CharacterCreator");
        Game.Play("click Looks nextFace");
        Assert.Equal("face1", Game.Get<SpriteRenderer>("CharacterDisplay/face").sprite.name);
        Game.Play("click Looks nextHead", "click Looks nextHead");
        Assert.Equal("head0", Game.Get<SpriteRenderer>("CharacterDisplay/head").sprite.name);
        // On a fresh creator the body color is white, so setRed 0.25 gives (0.25, 1, 1). The three
        // setters then tint every listed part alike.
        Game.Play("click Looks nextLegs", "click Looks setRed 0.25");
        Assert.Equal(new Color(0.25f, 1, 1), Game.Get<SpriteRenderer>("CharacterDisplay/body").color);
        Game.Play("click Looks setGreen 0.5", "click Looks setBlue 0.75");
        Color tint = new Color(0.25f, 0.5f, 0.75f);
        foreach (string part in new[] { "head", "body", "arm", "forearm", "legR", "legL" })
        {
            Assert.Equal(tint, Game.Get<SpriteRenderer>("CharacterDisplay/" + part).color);
        }

        // Done with random stats and a name moves to Town01. The chosen face, head, legs and tint
        // carry over to the town's player and its portrait button.
        Game.Play("click Stats randomStats", "click Stats change_name Ann", "click Done OnClickDone");
        Assert.Equal("Town01", Game.Scene);
        Assert.Equal("face1", Game.Get<SpriteRenderer>("Player/face").sprite.name);
        Assert.Equal("head0", Game.Get<SpriteRenderer>("Player/head").sprite.name);
        Assert.Equal("legs1", Game.Get<SpriteRenderer>("Player/legL").sprite.name);
        Assert.Equal(tint, Game.Get<SpriteRenderer>("Player/body").color);
        Assert.Equal("face1", Game.Get<UnityEngine.UI.Image>("portraitButton/face").sprite.name);
        Assert.Equal(tint, Game.Get<UnityEngine.UI.Image>("portraitButton/head").color);
    }

    [Fact]
    public void DoneNeedsANameAndEveryPointSpent()
    {
        Game.Load("CharacterCreator");
        // A name alone is refused while points remain. Spending every point with a null name is
        // refused too. Both together lead to Town01 with full health, and the name shows on the
        // portrait after one wait.
        Game.Play("click Stats change_name Bo", "click Done OnClickDone");
        Assert.Equal("CharacterCreator", Game.Scene);

        ChooseCharStats.playerName = null;
        Game.Play("click Stats randomStats", "click Done OnClickDone");
        Assert.Equal("CharacterCreator", Game.Scene);

        Game.Play("click Stats change_name Bo", "click Done OnClickDone");
        Assert.Equal("Town01", Game.Scene);
        Assert.Equal(PlayerStats.maxHealth, PlayerStats.curHealth);
        Game.Play("wait 1");
        Assert.Equal("Bo", Game.Text("portraitButton/Name"));
    }
}
