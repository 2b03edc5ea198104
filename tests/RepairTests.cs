/*
 * Plays the repair scene with drags and checks each step through the background sprite, the parts
 * shown and the loaded scene index. The cap, bad bolt and bad screw are dragged off to x = 6. Then
 * the new screw, new bolt and good cap are fitted at x = 0, and the last of these loads scene
 * nineteen.
 */
using Xunit;

public class RepairTests
{
    static void TakeOldPartsOff(Player player)
    {
        player.Lines("drag Cap 6 1");
        Assert.Equal("Machine1", player.Sprite("Background"));
        Assert.True(player.Shown("BadBolt"));
        player.Lines("drag BadBolt 6 0");
        Assert.Equal("Machine2", player.Sprite("Background"));
        Assert.True(player.Shown("BadScrew"));
        player.Lines("drag BadScrew 6 -1");
        Assert.Equal("Machine3", player.Sprite("Background"));
        Assert.True(player.Shown("NewScrew"));
    }

    [Fact]
    public void SixDragsRepairTheMachineAndLoadSceneNineteen()
    {
        Player player = Play.Scene("repair");
        TakeOldPartsOff(player);
        player.Lines("drag NewScrew 0 -1");
        Assert.True(player.Shown("FittedScrew"));
        Assert.True(player.Shown("NewBolt"));
        player.Lines("drag NewBolt 0 0");
        Assert.Equal("FittedScrewAndBolt", player.Sprite("FittedScrew"));
        Assert.Equal(-1, Play.Loaded);
        player.Lines("drag GoodCap 0 1");
        Assert.False(player.Shown("Hand"));
        Assert.Equal(19, Play.Loaded);
    }

    [Fact]
    public void TheNewBoltOrGoodCapPutOnTooEarlyDoNothing()
    {
        Player player = Play.Scene("repair");
        BackgroundManager manager = player.Get<BackgroundManager>("Background");
        player.Lines("drag Cap 6 1");
        // Calls the manager's put methods directly, ahead of their steps, to check that the cap
        // does not finish the repair and that the bolt fits nothing.
        manager.PutTappoAgain();
        Assert.Equal(-1, Play.Loaded);
        Assert.True(player.Shown("Hand"));
        manager.PutGoodBolt();
        Assert.False(player.Shown("FittedScrew"));

        player.Lines("drag BadBolt 6 0", "drag BadScrew 6 -1", "drag NewScrew 0 -1");
        manager.PutTappoAgain();
        Assert.Equal(-1, Play.Loaded);
        Assert.Equal("FittedScrew", player.Sprite("FittedScrew"));
        player.Lines("drag NewBolt 0 0", "drag GoodCap 0 1");
        Assert.Equal(19, Play.Loaded);
    }
}
