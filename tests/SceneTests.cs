using UnityEngine;
using Xunit;

public class SceneTests
{
    [Theory]
    [InlineData("MainMenu")]
    [InlineData("CharacterCreator")]
    [InlineData("Town01")]
    [InlineData("Town02")]
    [InlineData("Blacksmith")]
    [InlineData("Armoury")]
    [InlineData("Church")]
    [InlineData("InBetween")]
    [InlineData("Prefight")]
    [InlineData("arena")]
    [InlineData("GrassyArena")]
    [InlineData("SandyArena")]
    public void EachSceneLoadsAndRunsWithNoException(string scene)
    {
        // Loads the scene and runs 5 waits, then checks that the scene became active. The error
        // count is read before loading and compared afterwards, so a scene passes only if it adds
        // no new errors.
        int errors = Engine.Errors;
        Game.Load(scene);
        Game.Play("wait 5");
        Assert.Equal(scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(errors, Engine.Errors);
    }
}
