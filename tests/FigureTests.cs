/*
 * Drives the mainplay scene through text commands and checks the figure tagged colorman: its
 * animator bools, its y rotation and position, and which parts are shown or have their mesh
 * colliders enabled. Each test builds a new Game, which starts the scene again, then feeds command
 * lines through Do, and any line the game rejects fails the test on that line. Assertions read
 * state between batches of commands, so the order of sends, touches and waits inside a test is
 * part of what is checked.
 */
using System;
using UnityEngine;
using Xunit;

public class FigureTests
{
    /// <summary>
    /// Bool names of the idle animations; Set reports which are true, so Assert.Single means
    /// exactly one idle was chosen.
    /// </summary>
    private static readonly string[] Smalls = { "ToSmallBF", "ToSmallStand", "ToSmallThink", "ToSmallApplaud", "ToSmallSway", "ToSmallSeeMan", "ToSmallBoxing", "ToSmallGNight" };
    /// <summary>
    /// Bool names of the big animations that a fast swipe may start.
    /// </summary>
    private static readonly string[] Bigs = { "ToBigDance", "ToBigOneStand", "ToBigToBack" };
    /// <summary>
    /// Tags of the parts whose mesh colliders the tests switch, in the order Untouchable reports
    /// them, so expected arrays must follow this order.
    /// </summary>
    private static readonly string[] TouchParts = { "body", "head", "lefthandtouch", "righthandtouch", "legleft", "legright" };
    /// <summary>
    /// Position the figure must keep when it turns in place and return to after the resets.
    /// </summary>
    private static readonly Vector3 Centre = new Vector3(0.00164f, 0.3809f, 0);

    /// <summary>
    /// Parts whose MeshCollider is disabled, kept in TouchParts order; an empty result means every
    /// part is touchable.
    /// </summary>
    private static string[] Untouchable() => Array.FindAll(TouchParts, part => !Game.Touchable(part));

    [Fact]
    public void GreetingAndFarewellEachSetOneOfTwoAnimationsThatTheirResetsClear()
    {
        Game game = new Game("mainplay");
        // SeePhotoBG must turn on exactly one of the two greeting bools, and StopManInAni must
        // clear both.
        game.Do("send BoxRotation SeePhotoBG");
        Assert.Single(Game.Set("colorman", "ToInBow", "ToInHello"));
        game.Do("send BoxRotation StopManInAni");
        Assert.Empty(Game.Set("colorman", "ToInBow", "ToInHello"));
        game.Do("send colorman PlayOutCartoon");
        Assert.Single(Game.Set("colorman", "ToOutBye", "ToOutNoAway"));
        // After RstOutAni and eleven seconds, neither farewell bool and no idle bool may remain
        // set.
        game.Do("send colorman RstOutAni", "wait 11");
        Assert.Empty(Game.Set("colorman", "ToOutBye", "ToOutNoAway"));
        Assert.Empty(Game.Set("colorman", Smalls));
    }

    [Fact]
    public void SwipeTurnsTheFigureInPlaceAndCoastsToAStop()
    {
        Game game = new Game("mainplay");
        game.Do("touch 360 900 30");
        // Turn is the y Euler angle, compared to two decimal places; a swipe takes it from 180 to
        // 170, and coasting carries it on to 125 over the next second.
        Assert.Equal(170, Game.Turn, 2);
        game.Do("wait 1");
        Assert.Equal(125, Game.Turn, 2);
        // Turning in place must leave the figure on Centre.
        Assert.True(Game.Place == Centre);
    }

    [Fact]
    public void SwipeTurnsNothingWhileRotationIsOffOrBelowTheLimitLine()
    {
        Game game = new Game("mainplay");
        // With rotation off, the swipe that turns to 170 elsewhere leaves the angle at 180.
        game.Do("send colorman SetCanRotate false", "touch 360 900 30", "wait 1");
        Assert.Equal(180, Game.Turn, 2);
        // A touch at 500 turns nothing while the otherwise identical touch at 600 turns to 170, so
        // the limit lies between those two values.
        game.Do("send colorman SetCanRotate true", "send colorman SetLimitTouchYPos false", "touch 360 500 30", "wait 1");
        Assert.Equal(180, Game.Turn, 2);
        game.Do("touch 360 600 30");
        Assert.Equal(170, Game.Turn, 2);
    }

    [Fact]
    public void SwipeAboutTheLeftHandTurnsOnlyWithinItsBounds()
    {
        Game game = new Game("mainplay");
        // In rotate state 2 the angle is only checked against a range, and the figure leaves
        // Centre because it no longer turns in place.
        game.Do("send colorman SetRotateState 2", "touch 360 900 -30 2", "wait 1");
        Assert.InRange(Game.Turn, 240, 250);
        Assert.False(Game.Place == Centre);
        // A swipe in the other direction must stop between 160 and 170, below the starting 180.
        game.Do("touch 360 900 30 3", "wait 1");
        Assert.InRange(Game.Turn, 160, 170);
    }

    [Fact]
    public void ResetToEitherSideEndsExactlyOnThePoseThenLowersThatHand()
    {
        Game game = new Game("mainplay");
        // The hand bool is still false 0.02 seconds after SetRstRotatePosToRight; it comes on only
        // once the reset has finished, which the following wait 2 covers.
        game.Do("send colorman SetRotateState 3", "touch 360 900 15 0.5", "wait 1", "send colorman SetRstRotatePosToRight true", "wait 0.02");
        Assert.False(Game.Bool("colorman", "DownRightHand"));
        game.Do("wait 2");
        Assert.Equal(180, Game.Turn, 2);
        Assert.True(Game.Place == Centre);
        Assert.True(Game.Bool("colorman", "DownRightHand"));
        // The same sequence mirrored for the left side, with the swipe in the opposite direction.
        game.Do("send colorman SetRotateState 2", "touch 360 900 -15 0.5", "wait 1", "send colorman SetRstRotatePosToLeft true", "wait 2");
        Assert.Equal(180, Game.Turn, 2);
        Assert.True(Game.Bool("colorman", "DownLeftHand"));
    }

    [Fact]
    public void RotationCentreAndPositionResetsTurnTheFigureBackToItsPose()
    {
        Game game = new Game("mainplay");
        // After the first swipe and wait the figure is at 125, yet the swipe made during
        // SetRstRotate finds it already between 170 and 180; one second later it is at 180.
        game.Do("touch 360 900 30", "wait 1", "send colorman SetRstRotate", "touch 360 900 30 0.1");
        Assert.InRange(Game.Turn, 170, 180);
        game.Do("wait 1");
        Assert.Equal(180, Game.Turn, 2);
        // SetToCenterPos returns the figure from the off-centre turn in state 4 to both 180 and
        // Centre.
        game.Do("send colorman SetRotateState 4", "touch 360 900 -15 0.5", "wait 1", "send colorman SetToCenterPos", "wait 5");
        Assert.Equal(180, Game.Turn, 2);
        Assert.True(Game.Place == Centre);
        // RstPosition needs no wait: the angle is back at 180 straight after it.
        game.Do("send colorman SetRotateState 0", "touch 360 900 30", "wait 1", "send colorman RstPosition");
        Assert.Equal(180, Game.Turn, 2);
    }

    [Fact]
    public void FastSwipeStartsOneBigAnimationFromStandOnlyAndReArmsOnceTheTurnStops()
    {
        Game game = new Game("mainplay");
        // The test writes the animator's current state directly to choose which state the figure
        // is in.
        Animator animator = Game.Tagged("colorman").GetComponent<Animator>();
        animator.currentState = "ToBigDance";
        // While the figure is in a big animation state, each big message must leave all three big
        // bools off.
        foreach (string big in new[] { "BigDance", "BigOneStand", "BigToBack" })
        {
            game.Do("send colorman " + big);
            Assert.Empty(Game.Set("colorman", Bigs));
        }
        animator.currentState = "Stand7";
        // From a Stand state a fast swipe sets exactly one big bool.
        game.Do("touch 360 900 120");
        Assert.Single(Game.Set("colorman", Bigs));
        // With the three bools cleared, a swipe 0.1 seconds later sets none; after a one-second
        // wait another swipe sets one again.
        game.Do("send colorman SetAniNoBigDance", "send colorman SetAniNoBigOneStand", "send colorman SetAniNoBigToBack", "touch 360 900 120 0.1");
        Assert.Empty(Game.Set("colorman", Bigs));
        game.Do("wait 1", "touch 360 900 120");
        Assert.Single(Game.Set("colorman", Bigs));
    }

    [Fact]
    public void IdleAnimationStartsAfterTenUntouchedSecondsWithItsCentredCameraAndSwitchesItsColliders()
    {
        Game game = new Game("mainplay");
        // Eleven seconds start no idle while the greeting has not been stopped, nor while the
        // camera is not centred.
        game.Do("wait 11");
        Assert.Empty(Game.Set("colorman", Smalls));
        game.Do("send BoxRotation StopManInAni", "send colorman SetNowCameraCenter false", "wait 11");
        Assert.Empty(Game.Set("colorman", Smalls));
        // With both conditions met, 10.1 seconds are enough for an idle to start.
        game.Do("send colorman SetNowCameraCenter true", "wait 10.1");
        string idle = Assert.Single(Game.Set("colorman", Smalls));
        // Each idle has its own collider layout: none off, all six off, the head and both hands,
        // or the two hands for the rest.
        string[] expected = idle switch
        {
            "ToSmallBF" => new string[0],
            "ToSmallThink" => TouchParts,
            "ToSmallGNight" => new[] { "head", "lefthandtouch", "righthandtouch" },
            _ => new[] { "lefthandtouch", "righthandtouch" },
        };
        Assert.Equal(expected, Untouchable());
    }

    [Fact]
    public void TouchCancelsTheIdleCountAndTheIdleAnimation()
    {
        Game game = new Game("mainplay");
        // The touch at nine seconds restarts the count, so nine more seconds start no idle, while
        // 1.2 more, 10.2 after the touch, start one.
        game.Do("send BoxRotation StopManInAni", "wait 9", "touch 360 900 0", "wait 9");
        Assert.Empty(Game.Set("colorman", Smalls));
        game.Do("wait 1.2");
        Assert.Single(Game.Set("colorman", Smalls));
        // A touch also ends an idle that is already playing.
        game.Do("touch 360 900 0");
        Assert.Empty(Game.Set("colorman", Smalls));
    }

    [Fact]
    public void HandPosesSwapTheFiguresPartsAndHandColliders()
    {
        Game game = new Game("mainplay");
        // Lowering the right hand hides the body, disables every touch part and shows the
        // right-hand parts with their own collider, while body3left stays hidden.
        game.Do("send colorman DRightHandFinished");
        Assert.False(Game.Shown("body"));
        Assert.Equal(TouchParts, Untouchable());
        Assert.True(Game.Shown("hat42right") && Game.Shown("righthand") && Game.Touchable("righthand"));
        Assert.False(Game.Shown("body3left"));
        // Its reset restores the body and colliders and hides the right-hand parts again.
        game.Do("send colorman DRightHandRst");
        Assert.True(Game.Shown("body"));
        Assert.Empty(Untouchable());
        Assert.False(Game.Shown("hat42right") || Game.Shown("righthand") || Game.Touchable("righthand"));
        // The left hand mirrors this, hiding hat1 instead.
        game.Do("send colorman DLeftHandFinished");
        Assert.False(Game.Shown("hat1"));
        Assert.True(Game.Shown("hat43left") && Game.Shown("lefthand") && Game.Touchable("lefthand"));
        game.Do("send colorman DLeftHandRst");
        Assert.True(Game.Shown("hat1"));
        Assert.False(Game.Shown("hat43left") || Game.Shown("lefthand") || Game.Touchable("lefthand"));
    }

    [Fact]
    public void BodyPartAnimationsSetTheirBoolsAndTheBodyOnesSwitchTheHandColliders()
    {
        Game game = new Game("mainplay");
        // Set returns names in the order asked, so the expectation follows InHead, InBody, InLeg
        // and not the order sent.
        game.Do("send colorman SetAniInHead true", "send colorman SetAniInLeg true", "send colorman SetAniInBody true");
        Assert.Equal(new[] { "InHead", "InBody", "InLeg" }, Game.Set("colorman", "InHead", "InBody", "InLeg"));
        // Only the body animation switches colliders, and only the two hand ones.
        Assert.Equal(new[] { "lefthandtouch", "righthandtouch" }, Untouchable());
        game.Do("send colorman RstAniOutBody false");
        // RstAniOutBody false leaves both hand colliders off.
        Assert.Equal(2, Untouchable().Length);
        game.Do("send colorman RstAniOutHead true", "send colorman RstAniOutLeg true", "send colorman RstAniOutBody true");
        Assert.Equal(new[] { "OutHead", "OutBody", "OutLeg" }, Game.Set("colorman", "OutHead", "OutBody", "OutLeg"));
        // RstAniOutBody true turns them back on, and SetAniInBody false afterwards does not switch
        // them off again.
        Assert.Empty(Untouchable());
        game.Do("send colorman SetAniInBody false");
        Assert.Empty(Untouchable());
    }

    [Fact]
    public void ColliderMessagesSwitchOnlyTheirOwnParts()
    {
        Game game = new Game("mainplay");
        game.Do("send colorman SetTopBodyMesh false");
        // Each message switches only its own group: SetTopBodyMesh the head and both hands,
        // SetTwoHandsMesh the hands, NoMesh all six parts.
        Assert.Equal(new[] { "head", "lefthandtouch", "righthandtouch" }, Untouchable());
        game.Do("send colorman RstTopBodyMesh", "send colorman SetTwoHandsMesh false");
        Assert.Equal(new[] { "lefthandtouch", "righthandtouch" }, Untouchable());
        game.Do("send colorman RstTwoHandsMeshIni", "send colorman NoMesh");
        Assert.Equal(TouchParts, Untouchable());
        // RstMeshIni re-enables all six, and SetLeftHandCollider enables the left hand's collider
        // but not the right's.
        game.Do("send colorman RstMeshIni", "send colorman SetLeftHandCollider true");
        Assert.Empty(Untouchable());
        Assert.True(Game.Touchable("lefthand"));
        Assert.False(Game.Touchable("righthand"));
    }
}
