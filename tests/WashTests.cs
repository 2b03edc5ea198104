/*
 * Checks the plate-washing scene: Q picks up a dirty plate, three W D S A rounds wash it and E
 * stores it clean; a wrong key or five seconds drops it. The theory varies how many of six plates
 * are stored and the scene that follows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WashTests
{
    /// <summary>
    /// Fourteen inputs: pick up, three W D S A rounds, store.
    /// </summary>
    static readonly string[] WashAndStore =
    {
        "key Q",
        "key W", "key D", "key S", "key A",
        "key W", "key D", "key S", "key A",
        "key W", "key D", "key S", "key A",
        "key E"
    };

    static int CleanShown(Player player)
    {
        return Enumerable.Range(1, 6).Count(i => player.Shown("CleanPlate" + i));
    }

    [Theory]
    [InlineData(4, 5)]
    [InlineData(3, 6)]
    public void SixPlatesEndInSceneFiveWithFourCleanElseSix(int stored, int scene)
    {
        Player player = Play.Scene("wash");
        for (int i = 0; i < stored; i++)
        {
            player.Lines(WashAndStore);
            Assert.Equal(i + 1, CleanShown(player));
        }
        for (int i = stored; i < 6; i++)
        {
            Assert.Equal(-1, Play.Loaded);
            // Each remaining plate is spent with two Q presses instead of being washed.
            player.Lines("key Q", "key Q");
        }
        player.Lines("wait 0.1");
        Assert.Equal(stored, CleanShown(player));
        Assert.Equal(scene, Play.Loaded);
    }

    [Fact]
    public void AWrongKeyOrFiveSecondsDropThePlateAndEWithAnUnwashedPlateStoresNothing()
    {
        Player player = Play.Scene("wash");
        player.Lines("key Q", "key W", "key D");
        Assert.Equal("HandWithPlate", player.Sprite("LeftHand"));
        player.Lines("key A");
        Assert.Equal("EmptyHand", player.Sprite("LeftHand"));
        Assert.True(player.Shown("QPrompt"));
        Assert.False(player.Shown("WDSAHints"));

        // At 4.9 s the plate is still held; by 5.1 s it has dropped.
        player.Lines("key Q", "wait 4.9");
        Assert.Equal("HandWithPlate", player.Sprite("LeftHand"));
        player.Lines("wait 0.2");
        Assert.Equal("EmptyHand", player.Sprite("LeftHand"));
        Assert.True(player.Shown("QPrompt"));

        player.Lines("key Q", "key W", "key D", "key S", "key A", "key E");
        Assert.Equal(0, CleanShown(player));
        Assert.Equal("EmptyHand", player.Sprite("LeftHand"));
        // Three plates were spent by the wrong key, the timeout and the unwashed store, leaving
        // three dirty plates.
        Assert.Equal(3, Enumerable.Range(1, 6).Count(i => player.Find("DirtyPlate" + i) != null));
    }
}
