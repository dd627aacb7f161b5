/*
 * Checks the InBetween run: the camera, the tilt, the generated platforms and enemies, the jump,
 * and the fight that starts on touching an enemy. That fight is in GrassyArena near the start and
 * in SandyArena at x 60. Also checks that Prefight turns into arena after its waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TravelTests
{
    [Fact]
    public void ThePlayerRunsJumpsFromTheGroundAndMeetsAnEnemy()
    {
        Game.Load("InBetween");
        Game.Find("Player").transform.rotation = Quaternion.Euler(0, 0, -10);
        Game.Play("wait 150");
        Assert.True(Vector3.Distance(new Vector3(0, 0.3f, -10), Game.Find("Main Camera").transform.position) < 0.01f);
        Assert.Equal(350, Game.Find("Player").transform.rotation.eulerAngles.z, 2);
        Game.Find("Player").transform.rotation = Quaternion.identity;
        // The spawned platform and enemy counts must fall in these ranges. The face chosen for the
        // enemies is one of the Spawner's faces.
        int platforms = Engine.Objects.Count(o => o.name == "platform") - 1, enemies = Engine.Objects.Count(o => o.name == "Enemy") - 1;
        Assert.InRange(platforms, 30, 199);
        Assert.InRange(enemies, 10, 29);
        Assert.Equal("Basic Axe", Game.Get<SpriteRenderer>("Player/weapon").sprite.name);
        Sprite face = setEnemyAppearance.face;
        Assert.Contains(face, Game.Get<RandomAppearance>("Spawner").faces);

        Transform player = Game.Find("Player").transform;
        Game.Play("press D", "wait 10", "release D");
        Assert.True(player.position.x > 0);
        // A jump sets vertical velocity 12, and a second jump in the air leaves it at 12. After a
        // Floor hit, another jump adds 12 more, making 24.
        Game.Play("press Space", "release Space");
        Assert.Equal(12, Game.Get<Rigidbody2D>("Player").velocity.y);
        Game.Play("press Space", "release Space");
        Assert.Equal(12, Game.Get<Rigidbody2D>("Player").velocity.y);
        Game.Play("hit Player Floor", "press Space", "release Space");
        Assert.Equal(24, Game.Get<Rigidbody2D>("Player").velocity.y);

        // Stopped beside the enemy, touching it leads within 100 waits to GrassyArena, whose enemy
        // and portrait wear the face picked earlier.
        Game.Get<Rigidbody2D>("Player").velocity = Vector2.zero;
        player.position = new Vector3(2, -1.4f, 0);
        Game.Play("enter Enemy Player", "wait 100");
        Assert.Equal("GrassyArena", Game.Scene);
        Assert.Equal(face, Game.Get<SpriteRenderer>("Enemy/face").sprite);
        Assert.Equal(face, Game.Get<UnityEngine.UI.Image>("Canvas/enemyFace").sprite);
    }

    [Fact]
    public void PastHalfWayTheFightIsInTheSandyArena()
    {
        Game.Load("InBetween");
        Game.Find("Player").transform.position = new Vector3(60, -1.4f, 0);
        Game.Find("Enemy").transform.position = new Vector3(58, -1.4f, 0);
        Game.Play("wait 1", "enter Enemy Player", "wait 50");
        Assert.Equal("SandyArena", Game.Scene);
    }

    [Fact]
    public void ThePrefightLoadsTheArenaAfterItsFrames()
    {
        Game.Load("Prefight");
        // After 60 waits the scene is still Prefight, and the next wait loads arena.
        Game.Play("wait 60");
        Assert.Equal("Prefight", Game.Scene);
        Game.Play("wait 1");
        Assert.Equal("arena", Game.Scene);
    }
}
