using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the game as the example host does: its scene builders, its commands, the scripts and the stand-in.
static class Game
{
    static Game()
    {
        Scenes.Register();
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static void Load(string scene)
    {
        Engine.Load(scene);
    }

    public static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    public static GameObject Find(string path)
    {
        return Program.Find(path);
    }

    public static T Get<T>(string path) where T : class
    {
        return Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<Text>(path).text;
    }

    // Sets the player's coins through the scene's Money, and gives it.
    public static Money Coins(int coins)
    {
        Money money = Get<Money>("Text_ Coin Counter");
        money.decreaseCoins(money.getMoney());
        money.increaseCoins(coins);
        return money;
    }

    public static object Animated(string path, string value)
    {
        return Get<Animator>(path).values[value];
    }
}
