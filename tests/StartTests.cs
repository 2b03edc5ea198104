/*
 * Each test opens a scene through Play.Scene, drives the Player with scripted waits, key presses,
 * holds and clicks, then checks Play.Loaded, the shown text, sprites, objects or the quit request.
 * Timings are checked on both sides of each limit, with -1 asserted in Play.Loaded just before the
 * expected load.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void AnyKeyOnTheTitleLoadsSceneTwo()
    {
        Player player = Play.Scene("menu");
        player.Lines("wait 1");
        Assert.Equal(-1, Play.Loaded);
        player.Lines("key Return");
        Assert.Equal(2, Play.Loaded);
        Assert.True(player.ended);
    }

    [Fact]
    public void StoryTypesLetterByLetterThenAFreshKeyLoadsNext()
    {
        Player player = Play.Scene("story", "Hello world", "3");
        TextMeshProUGUI text = player.Get<TextMeshProUGUI>("Story");
        // After 0.18 s three letters show; holding Space then adds three more in only 0.03 s.
        player.Lines("wait 0.18");
        Assert.Equal("Hel", text.text);
        Assert.False(player.Shown("ContinueIndicator"));
        player.Lines("hold Space 0.03");
        Assert.Equal("Hello ", text.text);
        // A key pressed while the text is still typing must not load the next scene.
        player.Lines("key A");
        Assert.Equal(-1, Play.Loaded);

        player.Lines("wait 0.3");
        Assert.Equal("Hello world", text.text);
        Assert.True(player.Shown("ContinueIndicator"));
        Assert.False(player.Get<AudioSource>("Story").isPlaying);
        player.Lines("wait 1");
        Assert.Equal(-1, Play.Loaded);
        // A key pressed after typing ends loads scene 3.
        player.Lines("key Space");
        Assert.Equal(3, Play.Loaded);
    }

    [Fact]
    public void CutsceneLoadsNextWhenTheVideoEnds()
    {
        Player player = Play.Scene("cutscene", "4");
        player.Lines("wait 2.9");
        Assert.Equal(-1, Play.Loaded);
        player.Lines("wait 0.2");
        Assert.Equal(4, Play.Loaded);
    }

    [Fact]
    public void AnyKeyInTheCreditsQuits()
    {
        Player player = Play.Scene("credits");
        player.Lines("wait 0.5", "key Q");
        Assert.True(Application.quitRequested);
        Assert.True(player.ended);
    }

    [Fact]
    public void FridgeOpensOnClickAndLoadsSeventeenFourSecondsAfterTheFirstClick()
    {
        Player player = Play.Scene("fridge");
        player.Lines("click Fridge");
        Assert.Equal("OpenFridge", player.Sprite("Fridge"));
        // The second click at 2 s does not restart the timer: 2 + 1.98 s keeps the scene, and 4 s
        // loads it.
        player.Lines("wait 2", "click Fridge", "wait 1.98");
        Assert.Equal(-1, Play.Loaded);
        player.Lines("wait 0.02");
        Assert.Equal(17, Play.Loaded);
    }
}
