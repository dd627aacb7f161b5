/*
 * Drives the arena scene through Game's commands and checks the player's moves and combat keys,
 * the enemy's throwing and spacing, knock-back, damage and health, the return to town after a
 * loss, and the portraits and blessings shown at the start of a fight. Each test starts with
 * Game.Load, and most put both fighters on the x axis with Place so that the distances are known
 * numbers. Many checks read static fields such as ArenaCombatControl.attack or
 * PlayerStats.curHealth. Those fields change as the commands run, so the order of commands inside
 * a test matters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests
{
    /// <summary>
    /// Straight-line distance between Player and Enemy, used to check whether the enemy has closed
    /// in or backed off.
    /// </summary>
    private static float Distance()
    {
        return Vector3.Distance(Game.Find("Player").transform.position, Game.Find("Enemy").transform.position);
    }

    /// <summary>
    /// Sets both fighters at y 0 and z 0. For example, Place(-3, 8) leaves them 11 apart with the
    /// enemy on the right.
    /// </summary>
    private static void Place(float player, float enemy)
    {
        Game.Find("Player").transform.position = new Vector3(player, 0, 0);
        Game.Find("Enemy").transform.position = new Vector3(enemy, 0, 0);
    }

    [Fact]
    public void ThePlayerMovesAttacksBlocksKicksPushesDashesAndJumps()
    {
        Game.Load("arena");
        Place(-3, 8);
        Transform turned = Game.Find("Player").transform;
        // A tilt of -10 degrees reads back as 350 and is kept after a wait, but a tilt of -100 is
        // set back to 0. Both checks compare to 2 decimal places.
        turned.rotation = Quaternion.Euler(0, 0, -10);
        Game.Play("wait 1");
        Assert.Equal(350, turned.rotation.eulerAngles.z, 2);
        turned.rotation = Quaternion.Euler(0, 0, -100);
        Game.Play("wait 1");
        Assert.Equal(0, turned.rotation.eulerAngles.z, 2);

        Rigidbody2D body = Game.Get<Rigidbody2D>("Player");
        // After 5 waits with D held, the horizontal velocity is exactly 4, and holding A instead
        // gives exactly -4.
        Game.Play("press D", "wait 5");
        Assert.Equal(4, body.velocity.x);
        Game.Play("release D", "press A", "wait 5");
        Assert.Equal(-4, body.velocity.x);
        Game.Play("release A", "wait 30");

        // A second Space press straight after the first does not attack. Only after 50 waits does
        // Space set attack again, so attacks are spaced apart.
        Game.Play("press Space");
        Assert.True(ArenaCombatControl.attack);
        Game.Play("release Space", "press Space");
        Assert.False(ArenaCombatControl.attack);
        Game.Play("release Space", "wait 50", "press Space");
        Assert.True(ArenaCombatControl.attack);
        Game.Play("release Space", "press K");
        Assert.True(ArenaCombatControl.kick);
        Game.Play("release K", "press L");
        Assert.True(ArenaCombatControl.push);
        Game.Play("release L");
        // With every combat key released, none of attack, kick or push is still set.
        Assert.False(ArenaCombatControl.attack || ArenaCombatControl.kick || ArenaCombatControl.push);

        // While J is held the block stops walking, with velocity x 0 even though D is down. After
        // 150 more waits the block is off although J is still held, and a fresh J press after 160
        // waits blocks again.
        Game.Play("press D", "press J", "wait 5");
        Assert.True(ArenaCombatControl.block);
        Assert.Equal(0, body.velocity.x);
        Game.Play("wait 150");
        Assert.False(ArenaCombatControl.block);
        Game.Play("release J", "release D", "wait 160", "press J");
        Assert.True(ArenaCombatControl.block);
        Game.Play("release J", "wait 30");

        // Two quick taps of D give a speed above the walking speed of 4.
        Game.Play("press D", "release D", "press D", "release D");
        Assert.True(body.velocity.x > 4);
        Game.Play("wait 30");

        // A W tap without ground contact leaves vertical velocity 0. After a hit between Player
        // and Floor, the same tap sets it to 6.
        Game.Play("press W", "release W");
        Assert.Equal(0, body.velocity.y);
        Game.Play("hit Player Floor", "press W", "release W");
        Assert.Equal(6, body.velocity.y);
    }

    [Fact]
    public void TheEnemyThrowsFromAfarAndKeepsItsDistance()
    {
        Game.Load("arena");
        // At 9 apart the enemy has thrown a banana within 70 waits. Over the next 10 waits the
        // banana moves 1 in x, to 3 places, and its z rotation changes.
        Place(-3, 6);
        Game.Play("wait 70");
        GameObject banana = GameObject.Find("banana");
        Assert.NotNull(banana);
        float x = banana.transform.position.x, spin = banana.transform.rotation.eulerAngles.z;
        Game.Play("wait 10");
        float flight = banana.transform.position.x - x;
        Assert.Equal(1, System.Math.Abs(flight), 3);
        Assert.NotEqual(spin, banana.transform.rotation.eulerAngles.z);
        // Moves the player 4 flight lengths from the enemy, on the side opposite to the banana's
        // travel. If flight is -1, the player ends 4 to the enemy's right, so LookRight must be
        // true, while the banana still moves -1 more.
        Game.Find("Player").transform.position = Game.Find("Enemy").transform.position + new Vector3(-4 * flight, 0, 0);
        x = banana.transform.position.x;
        Game.Play("wait 10");
        Assert.Equal(flight < 0, EnemyAI.LookRight);
        Assert.Equal(x + flight, banana.transform.position.x, 3);
        // Entering Floor removes the banana from the scene.
        Game.Play("enter banana Floor");
        Assert.Null(GameObject.Find("banana"));

        // At 6 apart the enemy comes closer, ending under 6 apart after 10 waits.
        Place(-3, 3);
        Game.Play("wait 10");
        Assert.True(Distance() < 6);
        // At 1.2 apart the enemy reports itself in attack range, and its animator speed is 0.
        Place(-3, -1.8f);
        Assert.True(Game.Get<EnemyAI>("Enemy").d_inAttackRange());
        Assert.Equal(0f, Game.Animated("Enemy", "speed"));
        // At only 0.5 apart the enemy moves off, leaving more than 0.5 after 10 waits.
        Place(-3, -2.5f);
        Game.Play("wait 10");
        Assert.True(Distance() > 0.5f);
    }

    [Fact]
    public void AnAggressivePlayerGetsPushedBack()
    {
        // Seeds Random before loading so this run repeats the same way each time.
        Random.InitState(7);
        Game.Load("arena");
        Place(-3, -1.8f);
        ArenaCombatControl control = Game.Get<ArenaCombatControl>("Player");
        // Sixteen quick attacks at 1.2 apart, then up to 200 single waits until knockBack is set.
        // After that the player must move left, away from the enemy on its right.
        for (int i = 0; i < 16; i++) Game.Play("press Space", "release Space");
        for (int i = 0; i < 200 && !control.knockBack; i++) Game.Play("wait 1");
        Assert.True(control.knockBack);
        float x = Game.Find("Player").transform.position.x;
        Game.Play("wait 5");
        Assert.True(Game.Find("Player").transform.position.x < x);
    }

    [Fact]
    public void TheEnemyWatchesThePlayersHealth()
    {
        Game.Load("arena");
        Place(-3, 8);
        EnemyAI enemy = Game.Get<EnemyAI>("Enemy");
        Game.Play("wait 1");
        Assert.False(enemy.d_isPlayerHpLow());
        // One below half the enemy's recorded starting player health. For example, 60 gives 29.
        // The enemy copies the value on the next wait and then reports it low.
        PlayerStats.curHealth = enemy.playerHealthOriginal / 2 - 1;
        Game.Play("wait 1");
        Assert.Equal(PlayerStats.curHealth, enemy.playerHealth);
        Assert.True(enemy.d_isPlayerHpLow());
    }

    [Fact]
    public void HitsCostHealthAndTheLoserLeaves()
    {
        // A freshly created character makes the health and defense used below start from known
        // values.
        Game.Create("Cy");
        Game.Load("arena");
        Place(-3, 8);
        EnemyAI enemy = Game.Get<EnemyAI>("Enemy");
        float health = enemy.enemyHealth;
        // One weapon touch takes between damageMin and damageMax plus strength. Fifty rolls of
        // getDamageOutput are expected to reach the top of that range.
        Game.Play("enter Enemy Player/weapon", "exit Enemy Player/weapon");
        WeaponStats weapon = Game.Get<PlayerStats>("Player").getWeapon();
        Assert.InRange(health - enemy.enemyHealth, weapon.damageMin + PlayerStats.strength, weapon.damageMax + PlayerStats.strength);
        int most = 0;
        for (int i = 0; i < 50; i++) most = System.Math.Max(most, Game.Get<PlayerStats>("Player").getDamageOutput());
        Assert.Equal(weapon.damageMax + PlayerStats.strength, most);
        health = enemy.enemyHealth;
        // A kick straight after the weapon hit takes nothing. After 50 waits the same kick takes
        // exactly 2.
        Game.Play("enter Enemy Player/kick", "exit Enemy Player/kick");
        Assert.Equal(health, enemy.enemyHealth);
        Game.Play("wait 50", "enter Enemy Player/kick", "exit Enemy Player/kick");
        Assert.Equal(health - 2, enemy.enemyHealth);

        // From the created character's 60 health, an enemy weapon hit leaves 55 and a kick 53. At
        // defense 10 a weapon hit costs only 0.5, leaving 52.5.
        Game.Play("enter Player Enemy/weapon", "exit Player Enemy/weapon");
        Assert.Equal(55, PlayerStats.curHealth);
        Game.Play("wait 50", "enter Player Enemy/weapon/kick", "exit Player Enemy/weapon/kick");
        Assert.Equal(53, PlayerStats.curHealth);
        Game.Get<PlayerStats>("Player").setDefense(10);
        Game.Play("wait 50", "enter Player Enemy/weapon", "exit Player Enemy/weapon");
        Assert.Equal(52.5f, PlayerStats.curHealth);
        Game.Get<PlayerStats>("Player").setDefense(1);
        // A hit between Player and Enemy shrinks the health bar below full width.
        Transform bar = Game.Find("healthbarFullp").transform;
        Game.Play("hit Player Enemy");
        Assert.True(bar.localScale.x < 1);

        // Damage equal to all remaining health removes the Enemy after one wait.
        enemy.Damage((int)enemy.enemyHealth);
        Game.Play("wait 1");
        Assert.Null(GameObject.Find("Enemy"));

        // A new fight with the luck blessing set and 5 health. The enemy's weapon hit clears the
        // blessing and leaves luck 2 below the value read after setting it. The scene stays arena
        // through 99 more waits and turns into Town01 on the next wait.
        Game.Load("arena");
        Game.Get<PlayerStats>("Player").setLuckBlessing(true);
        int luck = PlayerStats.luck;
        PlayerStats.curHealth = 5;
        Game.Play("wait 50", "enter Player Enemy/weapon");
        Assert.False(PlayerStats.luckBlessing);
        Assert.Equal(luck - 2, PlayerStats.luck);
        Game.Play("wait 99");
        Assert.Equal("arena", Game.Scene);
        Game.Play("wait 1");
        Assert.Equal("Town01", Game.Scene);
    }

    [Fact]
    public void PortraitsShowBothSidesAndBlessingsRaiseTheStatsForAFight()
    {
        Game.Create("Di");
        int agility = PlayerStats.agility, strength = PlayerStats.strength, defense = PlayerStats.defense, vitality = PlayerStats.vitality, luck = PlayerStats.luck;
        // All three blessings are set and health is put at 1 before the arena loads. Loading
        // raises agility, strength, defense and vitality by 1 and luck by 2, and refills health to
        // maximum.
        PlayerStats.offenseBlessing = PlayerStats.defenseBlessing = PlayerStats.luckBlessing = true;
        PlayerStats.curHealth = 1;
        Game.Load("arena");
        Assert.Equal((agility + 1, strength + 1, defense + 1, vitality + 1, luck + 2), (PlayerStats.agility, PlayerStats.strength, PlayerStats.defense, PlayerStats.vitality, PlayerStats.luck));
        Assert.Equal("Di", PlayerStats.playerName);
        Assert.Equal(PlayerStats.maxHealth, PlayerStats.curHealth);
        PlayerStats stats = Game.Get<PlayerStats>("Player");
        // The fighter's weapon and shield sprites are the images of the equipped items.
        Assert.Equal(stats.getWeapon().image, Game.Get<SpriteRenderer>("Player/weapon").sprite);
        Assert.Equal(stats.getShield().image, Game.Get<SpriteRenderer>("Player/shield").sprite);

        // After one wait, the canvas copies the player's name, face sprite and head color, and the
        // enemy's head sprite and color. Health reads as current over maximum, for example 60 /
        // 60.
        Game.Play("wait 1");
        Assert.Equal("Di", Game.Text("Canvas/playerName"));
        Assert.Equal(Game.Get<SpriteRenderer>("Player/face").sprite, Game.Get<Image>("Canvas/playerFace").sprite);
        Assert.Equal(Game.Get<SpriteRenderer>("Player/head").color, Game.Get<Image>("Canvas/playerHead").color);
        Assert.Equal(setEnemyAppearance.head, Game.Get<Image>("Canvas/enemyHead").sprite);
        Assert.Equal(setEnemyAppearance.color, Game.Get<Image>("Canvas/enemyHead").color);
        EnemyAI enemy = Game.Get<EnemyAI>("Enemy");
        Assert.Equal(PlayerStats.maxHealth + " / " + PlayerStats.maxHealth, Game.Text("Canvas/playerHealth"));
        Assert.Equal(enemy.enemyHealth + " / " + enemy.original, Game.Text("Canvas/enemyHealth"));

        // With the enemy at half and the player at half, the bars fill to health over original,
        // 0.5 for the player. At 0 player health the player's bar is hidden.
        enemy.Damage((int)(enemy.original / 2));
        PlayerStats.curHealth = PlayerStats.maxHealth / 2;
        Game.Play("wait 1");
        Assert.Equal(enemy.enemyHealth / enemy.original, Game.Get<Image>("enemyHealthBar").fillAmount);
        Assert.Equal(0.5f, Game.Get<Image>("playerHealthBar").fillAmount);
        PlayerStats.curHealth = 0;
        Game.Play("wait 1");
        Assert.False(Game.Get<Image>("playerHealthBar").enabled);
    }
}
