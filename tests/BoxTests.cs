/*
 * Builds the mainplay scene, drives it with commands in the console's syntax and checks what
 * follows. Each door message must leave exactly one animation of its pair set and none of the
 * other pair. Moving the box out of view must hide the box parts and the figure's parts, and
 * moving it back into view must show them again.
 */
using Xunit;

public class BoxTests
{
    private static readonly string[] Opens = { "OpenDoor001", "OpenDoor002" };
    private static readonly string[] Closes = { "CloseDoor001", "CloseDoor002" };
    private static readonly string[] BoxParts = { "Door", "BoxBack", "BoxDianzi", "window", "BoxDownDianzi" };

    [Fact]
    public void DoorsPickOneOfTwoOpenOrCloseAnimationsAndClearTheOthers()
    {
        Game game = new Game("mainplay");
        game.Do("send BoxRotation DoorClosed");
        Assert.Single(Game.Set("BoxRotation", Opens));
        game.Do("send BoxRotation BoxCloseDoor");
        Assert.Single(Game.Set("BoxRotation", Closes));
        Assert.Empty(Game.Set("BoxRotation", Opens));
        game.Do("send BoxRotation DoorClosed");
        Assert.Single(Game.Set("BoxRotation", Opens));
        Assert.Empty(Game.Set("BoxRotation", Closes));
    }

    [Fact]
    public void BoxOutOfAndIntoViewHidesAndShowsTheBoxPartsWithTheFigure()
    {
        Game game = new Game("mainplay");
        // Both messages are sent before any check, so the assertions see their combined effect.
        game.Do("send colorman PlayOutCartoon", "send BoxRotation BoxOutView");
        Assert.All(BoxParts, part => Assert.False(Game.Shown(part)));
        Assert.All(new[] { "body", "head", "legright", "hat4" }, part => Assert.False(Game.Shown(part)));
        Assert.Empty(Game.Set("colorman", "ToOutBye", "ToOutNoAway"));
        game.Do("send BoxRotation BoxInView");
        Assert.All(BoxParts, part => Assert.True(Game.Shown(part)));
        Assert.All(new[] { "body", "head", "legright", "hat4" }, part => Assert.True(Game.Shown(part)));
    }
}
