/*
 * Plays the fight scene through typed key presses and waits, checking the labels, the dragon's
 * health slider and which menu cursor is shown. The menu is a two-by-two grid moved with W, A, S
 * and D and confirmed with Space, and after each action a test waits NEXT_TURN before acting
 * again. The outcome is read from the scene index last loaded: nine for a win, ten for a loss.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    const string NEXT_TURN = "wait 4.1";

    /// <summary>
    /// Gives the name of the first of the four cursor images that is enabled, or null when none is.
    /// </summary>
    static string Cursor(Player player)
    {
        foreach (string name in new[] { "AtkCursor", "DefCursor", "FrbCursor", "HelCursor" })
        {
            if (player.Get<Image>(name).enabled)
            {
                return name;
            }
        }
        return null;
    }

    [Fact]
    public void TenFireballsKillTheDragonAndLoadSceneNine()
    {
        Player player = Play.Scene("fight", "1");
        for (int i = 1; i <= 10; i++)
        {
            player.Lines("key S", "key Space");
            if (i < 10)
            {
                Assert.Equal("Your fireball burns the dragon for 5 damage!", player.Get<TextMeshProUGUI>("Message").text);
                Assert.Equal($"MP\n{20 - 2 * i}/20", player.Get<TextMeshProUGUI>("MPLabel").text);
                // Each 5-damage fireball takes a tenth off the slider, so after i fireballs it
                // reads 1 - 0.1i, compared to three decimals; the tenth fireball empties it.
                Assert.Equal(1f - 0.1f * i, player.Get<Slider>("DragonBarSlider").value, 3);
                player.Lines(NEXT_TURN);
            }
        }
        Assert.Equal(9, Play.Loaded);
    }

    [Fact]
    public void ThePlayerDyingLoadsSceneTen()
    {
        Player player = Play.Scene("fight", "1");
        while (!player.ended)
        {
            player.Lines("key Space", NEXT_TURN);
        }
        Assert.Equal(10, Play.Loaded);
        Assert.Equal("HP\n0/20", player.Get<TextMeshProUGUI>("HPLabel").text);
    }

    [Fact]
    public void AFireballWithoutManaIsRefusedAndLeavesTheTurnOpen()
    {
        Player player = Play.Scene("fight", "1");
        for (int i = 0; i < 9; i++)
        {
            player.Lines("key S", "key Space", NEXT_TURN);
        }
        // Nine fireballs leave 2 mana and the dragon at 5. S then D moves the cursor to heal, and
        // the two heals use up the last 2 mana.
        player.Lines("key S", "key D", "key Space", NEXT_TURN, "key S", "key D", "key Space", NEXT_TURN);
        Assert.Equal("MP\n0/20", player.Get<TextMeshProUGUI>("MPLabel").text);
        RPGHealthBar dragon = player.Get<RPGHealthBar>("DragonBar");
        Assert.Equal(5f, dragon.currentHealth);

        player.Lines("key S", "key Space", NEXT_TURN);
        Assert.Equal("MP\n0/20", player.Get<TextMeshProUGUI>("MPLabel").text);
        Assert.Equal(5f, dragon.currentHealth);
        Assert.Equal("FrbCursor", Cursor(player));
        // The refused fireball left the cursor on FrbCursor, so W moves it up to the attack.
        player.Lines("key W", "key Space");
        Assert.Equal("You hit the dragon for 2 damage!", player.Get<TextMeshProUGUI>("Message").text);
        Assert.Equal(3f, dragon.currentHealth);
    }

    [Fact]
    public void TheCursorMovesOverTheTwoByTwoMenuAndStopsAtItsEdges()
    {
        Player player = Play.Scene("fight", "1");
        player.Lines("wait 0.1");
        Assert.Equal("AtkCursor", Cursor(player));
        string[][] moves =
        {
            new[] { "W", "AtkCursor" }, new[] { "A", "AtkCursor" }, new[] { "S", "FrbCursor" }, new[] { "S", "FrbCursor" },
            new[] { "A", "FrbCursor" }, new[] { "D", "HelCursor" }, new[] { "D", "HelCursor" }, new[] { "S", "HelCursor" },
            new[] { "W", "DefCursor" }, new[] { "W", "DefCursor" }, new[] { "D", "DefCursor" }, new[] { "A", "AtkCursor" }
        };
        foreach (string[] move in moves)
        {
            player.Lines("key " + move[0]);
            Assert.Equal(move[1], Cursor(player));
        }
    }
}
