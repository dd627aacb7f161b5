using UnityEngine;

// Plays the game as the example host does: its scene builders, its commands, the scripts and the stand-in.
static class Game
{
    static Game()
    {
        Scenes.Register();
    }

    public static void Load(string scene)
    {
        Engine.Load(scene);
    }

    public static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }
}
