/*
 * Follows the chain of loading scenes through the texture drawn by GUI, the loaded level name and
 * the text printed to the console. Each test starts its own scene and advances time with wait
 * commands, reading state between them.
 */
using UnityEngine;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void OpeningPlaysItsFramesWithMusicThenLoadsTheNextSceneOnceAfterTheMusicTime()
    {
        Game game = new Game("first");
        game.Do("wait 1");
        Assert.Equal("FirstLoad_15", GUI.drawnTexture.name);
        game.Do("wait 1.25");
        // At 2.25 seconds the opening is still loaded and by 2.35 the next scene is, so the switch
        // falls between them.
        Assert.Equal("first", Application.loadedLevelName);
        game.Do("wait 0.1");
        Assert.Equal("loadToRanScene", Application.loadedLevelName);
        string printed = game.Printed;
        Assert.Contains("Umeng.Analytics.StartWithAppKeyAndChannelId(", printed);
        Assert.Contains("opening plays opening music", printed);
        // The last opening frame is printed before the level finish call, and the next scene loads
        // only once.
        Assert.True(printed.IndexOf("FirstLoad_29") < printed.IndexOf("Umeng.GA.FinishLevel(level-01)"));
        Assert.Equal(1, Game.Count(printed, "scene loadToRanScene loaded"));
    }

    [Fact]
    public void RandomLoadingScreenFollowsTheLoadIntoOneOfTheFourLoadingScenes()
    {
        Game game = new Game("loadToRanScene");
        game.Do("wait 5");
        Assert.Equal("FirstLoad3_15", GUI.drawnTexture.name);
        game.Do("wait 4");
        Assert.Equal("FirstLoad3_25", GUI.drawnTexture.name);
        game.Do("wait 1.1");
        // The random screen may end in any of four scenes, so only the name's pattern is checked.
        Assert.Matches("^loadscene[0-3]$", Application.loadedLevelName);
    }

    [Fact]
    public void MainPlayLoadingScreenFollowsTheLoadIntoMainPlay()
    {
        Game game = new Game("loadscene1");
        game.Do("wait 2");
        Assert.Equal("FirstLoad3_06", GUI.drawnTexture.name);
        game.Do("wait 8.1");
        Assert.Equal("mainplay", Application.loadedLevelName);
    }

    [Fact]
    public void HeadCartoonWaitsSixSecondsThenStepsThroughItsFramesBackToTheFirstThenWaitsAgain()
    {
        Game game = new Game("loadscene3");
        game.Do("wait 6");
        // Nothing touches the head lightmap for six seconds; five frames follow within the next
        // second, frame 4 before frame 0, and 2.5 seconds later the count is still five.
        Assert.DoesNotContain("_LightMap", game.Printed);
        game.Do("wait 1");
        string printed = game.Printed;
        Assert.Equal(5, Game.Count(printed, "head material _LightMap"));
        Assert.True(printed.IndexOf("_LightMap = LoadCartoon3_4") < printed.IndexOf("_LightMap = LoadCartoon3_0"));
        game.Do("wait 2.5");
        Assert.Equal(5, Game.Count(game.Printed, "head material _LightMap"));
    }
}
