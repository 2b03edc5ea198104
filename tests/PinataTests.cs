/*
 * Plays the pinata scene by stepping time in small waits and pressing Space, reading the cursor
 * and tick positions from the engine's object list. A press with the cursor over a tick counts as
 * a hit and moves the path on. A press off a tick costs one of five lives, and losing all five
 * loads scene fourteen.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class PinataTests
{
    /// <summary>
    /// Whether the cursor's box (0.5 wide) overlaps a tick's box (0.5 wide).
    /// </summary>
    static bool OnTick(Player player)
    {
        Vector3 cursor = player.Find("Cursor").transform.position;
        return EngineLoop.objects.Any(go => go.name == "Tick(Clone)" && go.activeInHierarchy
            && Mathf.Abs(go.transform.position.x - cursor.x) < 0.5f && Mathf.Abs(go.transform.position.y - cursor.y) < 0.5f);
    }

    [Fact]
    public void SpaceOnEveryTickClearsTheThreePhasesAndLoadsSceneThirteen()
    {
        Player player = Play.Scene("pinata");
        bool wasOnTick = false;
        int hits = 0;
        // Space is pressed only when two checks in a row find the cursor on a tick. After a press,
        // onTick is cleared, so the next press again needs two checks in a row. 20000 waits of
        // 0.0025 s cap the run at 50 seconds.
        for (int frame = 0; frame < 20000 && !player.ended; frame++)
        {
            bool onTick = OnTick(player);
            if (onTick && wasOnTick)
            {
                player.Lines("key Space");
                hits++;
                onTick = false;
                if (hits == 1 || hits == 3)
                {
                    Assert.True(player.Shown(hits == 1 ? "Path2" : "Path3"));
                }
            }
            else
            {
                player.Lines("wait 0.0025");
            }
            wasOnTick = onTick;
        }
        Assert.Equal(6, hits);
        Assert.Equal("X5", player.Get<TextMeshProUGUI>("LifeText").text);
        Assert.Equal(13, Play.Loaded);
    }

    [Fact]
    public void FivePressesOffATickCountDownTheLivesAndLoadSceneFourteen()
    {
        Player player = Play.Scene("pinata");
        player.Lines("wait 0.05");
        Assert.True(player.Shown("Path1"));
        for (int lives = 4; lives >= 0; lives--)
        {
            Assert.Equal(-1, Play.Loaded);
            player.Lines("key Space");
            Assert.Equal($"X{lives}", player.Get<TextMeshProUGUI>("LifeText").text);
        }
        Assert.Equal(14, Play.Loaded);
    }
}
