/*
 * Tests for the level's world objects: switches and the door, the ending trigger, the camera, the
 * bloom, the parallax backgrounds, the follower, the spinner and the floaters. Each test loads the
 * level, then drives it by moving objects, sending trigger messages and stepping frames, and
 * checks the state of components. Positions are compared to a given number of decimal places. This
 * allows for the gradual following that the tests let settle over several seconds.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void SwitchesFollowWhatStandsOnThemAndTheGroupOpensTheDoor()
    {
        Level();
        var first = Get<SwitchController>("Switch1");
        int fired = 0;
        first.Event.AddListener(() => fired++);
        // A wall on the switch must leave it inactive, unlike the player or Minion2.
        Enter("Switch1", "Wall");
        Step();
        Assert.False(first.Active);

        Enter("Switch1", "Player");
        Step();
        Assert.True(first.Active);
        Assert.Equal("switch_on", Get<SpriteRenderer>("Switch1").sprite.name);
        // The event fires once on activation, and one active switch alone leaves the door up.
        Assert.Equal(1, fired);
        Assert.True(Find("Door").activeSelf);
        Exit("Switch1", "Player");
        Step();
        Assert.False(first.Active);
        Assert.Equal("switch_off", Get<SpriteRenderer>("Switch1").sprite.name);

        Enter("Switch1", "Player");
        Enter("Switch2", "Minion2");
        Step();
        Step();
        // With both switches held, the door goes and the switch locks, so leaving it afterwards
        // keeps it active.
        Assert.False(Find("Door").activeSelf);
        Assert.True(first.Lock);
        Exit("Switch1", "Player");
        Step();
        Assert.True(first.Active);
    }

    [Fact]
    public void TheEndingFlipsTheViewAndHidesThePlayerOnce()
    {
        Level();
        int flips = 0;
        GameLogic.Instance.OnAngelView.AddListener(() => flips++);
        // A minion reaching the ending must not change the view from Devil.
        Enter("Ending", "Minion1");
        Assert.Equal(ViewType.Devil, GameLogic.Instance.CurrentView);
        Enter("Ending", "Player");
        Assert.Equal(ViewType.Angel, GameLogic.Instance.CurrentView);
        Assert.False(Get<SpriteRenderer>("Player").enabled);
        Assert.Null(Engine.Objects.FirstOrDefault(o => o.name == "Player(Clone)"));
        // A second entry by the player must not raise the angel-view event again, so the count
        // stays at 1.
        Enter("Ending", "Player");
        Assert.Equal(1, flips);
    }

    [Fact]
    public void TheCameraFollowsThePlayerKeepingItsDepthUnlessInTransition()
    {
        Level();
        Move("Player", 5, 3);
        // Three seconds is 180 frames, long enough for the camera to settle on the player, while
        // its z stays at -10.
        Run(3);
        var camera = Find("MainCamera").transform.position;
        Assert.Equal(5, camera.x, 2);
        Assert.Equal(3, camera.y, 2);
        Assert.Equal(-10, camera.z);
        // While InTransition is set, the camera must hold its x of 5 even though the player moved.
        Get<CameraBehaviour>("MainCamera").InTransition = true;
        Move("Player", 0, 0);
        Step();
        Assert.Equal(5, Find("MainCamera").transform.position.x, 2);
    }

    [Fact]
    public void BloomSwingsBetweenItsBounds()
    {
        Level();
        var bloom = Get<BloomAndFlares>("MainCamera");
        var effect = Get<EffectCamera>("MainCamera");
        int swings = 0;
        // Over 240 frames, or four seconds, even swing counts wait for a peak near MaxBloom and
        // odd ones for a dip near MinBloom. Before the first swing the intensity must stay at 1 or
        // above, and three swings means up, down and up again.
        for (int i = 0; i < 240; i++)
        {
            Step();
            Assert.InRange(bloom.bloomIntensity, swings == 0 ? 1 : effect.MinBloom, effect.MaxBloom);
            if (swings % 2 == 0 ? bloom.bloomIntensity > effect.MaxBloom - 0.1f : bloom.bloomIntensity < effect.MinBloom + 0.1f)
                swings++;
        }
        Assert.True(swings >= 3);
    }

    [Fact]
    public void BackgroundsMoveByTheCameraMovementTimesMinusTheirDepth()
    {
        Level();
        // Stopping the camera from following leaves the one-unit move below as its only movement.
        Get<CameraBehaviour>("MainCamera").InTransition = true;
        Get<Parallaxing>("MainCamera").smoothing = 60;
        Find("MainCamera").transform.position = new Vector3(1, 0, -10);
        Step();
        Assert.Equal(5, Find("FarBackground").transform.position.x, 3);
        Assert.Equal(2, Find("NearBackground").transform.position.x, 3);
    }

    [Fact]
    public void TheFollowerKeepsItsOffsetFromThePlayer()
    {
        Level();
        Move("Player", 4, 0);
        Run(3);
        // The player at (4, 0) puts the follower at (3, 1), an offset of (-1, 1).
        Assert.Equal(3, Find("Follower").transform.position.x, 2);
        Assert.Equal(1, Find("Follower").transform.position.y, 2);
    }

    [Fact]
    public void TheSpinnerTurnsAboutZ()
    {
        Level();
        float before = Find("Spinner").transform.eulerAngles.z;
        Run(1);
        // One second, 60 frames, must add 90 degrees about z, checked to one decimal place.
        Assert.Equal(before + 90, Find("Spinner").transform.eulerAngles.z, 1);
    }

    [Fact]
    public void FloatersGetADiagonalPushAndTurnBackOnLeavingTheBox()
    {
        Level();
        Assert.Equal(4, Get<BoxCollider2D>("FloatingBox").size.x);
        foreach (var name in new[] { "Floater1", "Floater2" })
        {
            var velocity = Get<Rigidbody2D>(name).velocity;
            // Each velocity component must have a size between 0.1 and 0.2, with either sign.
            Assert.InRange(System.Math.Abs(velocity.x), 0.1f, 0.2f);
            Assert.InRange(System.Math.Abs(velocity.y), 0.1f, 0.2f);
        }
        var before = Get<Rigidbody2D>("Floater1").velocity;
        // Leaving the box must negate both velocity components exactly, with no frame stepped.
        Exit("FloatingBox", "Floater1");
        Assert.Equal(-before.x, Get<Rigidbody2D>("Floater1").velocity.x);
        Assert.Equal(-before.y, Get<Rigidbody2D>("Floater1").velocity.y);
    }
}
