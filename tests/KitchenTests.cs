/*
 * Plays the kitchen scene with clicks and drags on named objects, checking which objects are
 * shown, their sprites and their positions. Chopping takes clicks in groups, each group changing a
 * sprite. A finished item is dragged to the pan at (-3, -2.5) or the pot at (4, -2.5), and that
 * brings up the next ingredient.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KitchenTests
{
    static void Clicks(Player player, string name, int count)
    {
        player.Lines(Enumerable.Repeat("click " + name, count).ToArray());
    }

    /// <summary>
    /// Three clicks per stage. After 3 and 6 clicks the sprite changes, and after 6 the hand is
    /// hidden. The ninth click swaps the onion for the chopped one and shows the hand again.
    /// </summary>
    static void ChopOnion(Player player)
    {
        Clicks(player, "Onion", 3);
        Assert.Equal("OnionChop1", player.Sprite("Onion"));
        Clicks(player, "Onion", 3);
        Assert.Equal("OnionChop2", player.Sprite("Onion"));
        Assert.False(player.Shown("Hand"));
        Clicks(player, "Onion", 3);
        Assert.False(player.Shown("Onion"));
        Assert.True(player.Shown("ChoppedOnion"));
        Assert.True(player.Shown("Hand"));
    }

    [Fact]
    public void TheWholeMealEndsWithTheCameraAtEighteen()
    {
        Player player = Play.Scene("kitchen");
        ChopOnion(player);
        player.Lines("drag ChoppedOnion -3 -2.5");
        Assert.True(player.Shown("PanOnions"));
        Assert.False(player.Shown("ChoppedOnion"));
        Assert.True(player.Shown("Olive"));

        Clicks(player, "Olive", 16);
        Assert.Equal("OliveChop4", player.Sprite("Olive"));
        player.Lines("drag Olive -3 -2.5");
        Assert.True(player.Shown("PanOlives"));
        Assert.True(player.Shown("TunaCan"));
        Assert.False(player.Shown("Hand"));

        Clicks(player, "TunaCan", 3);
        Assert.True(player.Shown("RawTuna"));
        Assert.True(player.Shown("Hand"));
        player.Lines("drag RawTuna -3 -2.5");
        Assert.True(player.Shown("PanTuna"));
        Assert.Equal("TunaCanEmpty", player.Sprite("TunaCan"));
        Assert.Equal("PotBoiling", player.Sprite("Pot"));
        Assert.True(player.Shown("Pasta"));
        Assert.False(player.Shown("Hand"));

        Clicks(player, "Pasta", 3);
        Assert.True(player.Shown("Spaghetti"));
        Assert.True(player.Shown("Hand"));
        player.Lines("drag Spaghetti 4 -2.5");
        Assert.True(player.Shown("PotPasta"));
        Assert.False(player.Shown("Hand"));
        Assert.True(player.Shown("Arrow"));

        player.Lines("click Arrow");
        Assert.Equal(18f, Camera.main.transform.position.x);
    }

    [Fact]
    public void TheHandGrabsOnlyGrabbablesInReachAndALetGoItemEasesBack()
    {
        Player player = Play.Scene("kitchen");
        ChopOnion(player);
        // The pan is not picked up, so it stays at (-3, -2.5), and the chopped onion still sits at
        // its place at (-6, 2).
        player.Lines("drag Pan 0 0");
        Assert.Equal(new Vector3(-3f, -2.5f, 0f), player.Find("Pan").transform.position);
        Assert.Equal(new Vector3(-6f, 2f, 0f), player.Find("ChoppedOnion").transform.position);

        player.Lines("drag ChoppedOnion -6 -2");
        Assert.True(player.Find("ChoppedOnion").transform.position.y < 0f);
        player.Lines("wait 1");
        // Uses the stub's ==, which passes within 1e-5, because Assert.Equal goes through Equals
        // and needs exactly equal components.
        Assert.True(new Vector3(-6f, 2f, 0f) == player.Find("ChoppedOnion").transform.position);
        Assert.False(player.Shown("PanOnions"));
        Assert.False(player.Shown("Olive"));
    }
}
