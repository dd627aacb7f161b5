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

    // Creates a character as a player does: vitality 5 (60 health), defense 1, the other points on luck.
    public static void Create(string name)
    {
        Load("CharacterCreator");
        // Defense 5 to 1 frees 4 points; with the 10 free ones, luck gets 14 and reaches 19.
        for (int i = 0; i < 4; i++) Play("click Stats dec_def");
        for (int i = 0; i < 14; i++) Play("click Stats inc_luc");
        Play("click Stats change_name " + name, "click Done OnClickDone");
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
        // The coins are zeroed first, so the counter then holds exactly the given amount.
        money.decreaseCoins(money.getMoney());
        money.increaseCoins(coins);
        return money;
    }

    public static object Animated(string path, string value)
    {
        return Get<Animator>(path).values[value];
    }
}
