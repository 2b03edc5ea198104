using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player's own scenes with typed lines, as a user does.
/// </summary>
public static class Play
{
    public static Player Scene(params string[] args)
    {
        Player player = new Player();
        player.Load(args);
        return player;
    }

    public static void Lines(this Player player, params string[] lines)
    {
        foreach (string line in lines)
        {
            player.Command(line);
        }
    }

    public static T Get<T>(this Player player, string name)
    {
        return player.Find(name).GetComponent<T>();
    }

    public static string Sprite(this Player player, string name)
    {
        return player.Get<SpriteRenderer>(name).sprite.name;
    }

    public static bool Shown(this Player player, string name)
    {
        return player.Find(name).activeInHierarchy;
    }

    public static int Loaded
    {
        get { return SceneManager.loadedSceneIndex; }
    }
}
