/*
 * Checks how minions move and change with the player and the view, and how the portal collects
 * them. Positions are set with Move, time is advanced with Step or Run, and results are read from
 * components found by name in the level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MinionTests : SceneTest
{
    private static Vector3 Position(string name)
    {
        return Find(name).transform.position;
    }

    [Fact]
    public void ActiveAngelsCatchUpToASpotAboveThePlayer()
    {
        Level();
        var angel = Get<AngelMinion>("Minion1");
        // Pinning both offset ranges makes the angel's goal exactly 2 above the player, which is
        // (5, 2) once the player is at (5, 0).
        angel.MinX = angel.MaxX = 0;
        angel.MinY = angel.MaxY = 2;
        Press(KeyCode.W);
        Move("Player", 5, 0);
        Run(1);
        // After one second the angel is still at least 2.5 away but no farther than MaxDistance,
        // so it closes in gradually within that bound.
        Assert.InRange(Vector2.Distance(Position("Minion1"), new Vector2(5, 2)), 2.5f, angel.MaxDistance);
        Move("Player", 1, 0);
        Step();
        Assert.True(Position("Minion1").x < 4);
    }

    [Fact]
    public void AnInactiveAngelFallsWithThePlayer()
    {
        Level();
        Press(KeyCode.W);
        Player.Instance.rb.velocity = new Vector2(0, -4);
        // At x 30 the angel is out of range and goes inactive; it then falls with gravity 1, takes
        // the player's vertical speed of -4 and keeps its x.
        Move("Minion1", 30, 0);
        Step();
        Assert.False(Get<AngelMinion>("Minion1").Active);
        Assert.Equal(1, Get<Rigidbody2D>("Minion1").gravityScale);
        Assert.Equal(-4, Get<Rigidbody2D>("Minion1").velocity.y);
        Assert.Equal(30, Position("Minion1").x);
    }

    [Fact]
    public void DevilsWalkAwayFromThePlayer()
    {
        Level();
        Assert.Equal(3, Get<Rigidbody2D>("Minion1").velocity.x);
        Move("Player", 5, 0);
        Step();
        // Minion1 reverses to -3 once the player is at x 5, while Minion3 keeps 3, since each
        // walks away from the player.
        Assert.Equal(-3, Get<Rigidbody2D>("Minion1").velocity.x);
        Assert.Equal(3, Get<Rigidbody2D>("Minion3").velocity.x);
    }

    [Fact]
    public void MinionsGoInactiveOutOfTheViewsRangeAndFaceTheirWay()
    {
        Level();
        var devil = Get<DevilMinion>("Minion1");
        var particles = devil.Particles.GetComponent<ParticleSystem>();
        devil.MaxDevilDistanceFromPlayer = 7;
        Get<AngelMinion>("Minion1").MaxAngelDistanceFromPlayer = 20;
        // With a devil range of 7, x 10 is out of range and x 5 is within it; particle emission
        // follows Active.
        Move("Minion1", 10, 0);
        Step();
        Assert.False(devil.Active);
        Assert.False(particles.enableEmission);
        Move("Minion1", 5, 0);
        Step();
        Assert.True(devil.Active);
        Assert.True(particles.enableEmission);
        Assert.Equal(-1, Find("Minion1").transform.localScale.x);
        // At 5.1 the minion still faces -1 and only at 6 does it turn to 1, so a small shift does
        // not flip it.
        Move("Minion1", 5.1f, 0);
        Step();
        Assert.Equal(-1, Find("Minion1").transform.localScale.x);
        Move("Minion1", 6, 0);
        Step();
        Assert.Equal(1, Find("Minion1").transform.localScale.x);

        // At 15 the devil is beyond its range of 7, but the angel range of 20 covers it, so the
        // angel side is active after the switch.
        Move("Minion1", 15, 0);
        Step();
        Assert.False(devil.Active);
        Press(KeyCode.W);
        Step();
        Assert.True(Get<AngelMinion>("Minion1").Active);
    }

    [Fact]
    public void ThePortalCollectsAcceptedMinionsUntilFullThenCloses()
    {
        Level();
        var portal = Get<PortalController>("Portal");
        var minions = Get<Minions>("Minions");
        Enter("Portal", "Player");
        Run(3);
        Assert.Equal(0, GameLogic.Instance.NumberOfMinionsCollected);

        Move("Minion1", 13, 0);
        Enter("Portal", "Minion1");
        // A minion leaves both the Devils and the Angels lists as soon as it enters, before it is
        // collected.
        Assert.DoesNotContain(Get<DevilMinion>("Minion1"), minions.Devils);
        Assert.DoesNotContain(Get<AngelMinion>("Minion1"), minions.Angels);
        Run(3);
        Assert.Equal(1, GameLogic.Instance.NumberOfMinionsCollected);
        Assert.False(Find("Minion1").activeSelf);
        // Within 0.3 of PortalCenter, plus 1e-4 of slack for float rounding.
        Assert.True(Vector2.Distance(Position("Minion1"), Position("PortalCenter")) < 0.3f + 1e-4f);
        Assert.Equal("PortalSpin", Get<Animation>("Portal").playing);
        Assert.Equal("Portal", LastSound("Effects"));
        Assert.Equal("1/3", Get<Text>("Counter").text);

        Move("Minion2", 13, 0);
        Enter("Portal", "Minion2");
        Run(3);
        // The second accepted minion fills the portal, which then closes: it is deactivated and
        // its ring is scaled to 0.
        Assert.Equal(2, portal.acceptedMinions);
        Assert.False(Find("Portal").activeSelf);
        Assert.Equal(0, Find("PortalRing").transform.localScale.x);
        Assert.Equal(0, Find("PortalRing").transform.localScale.y);

        // A full portal that is reactivated still refuses Minion3, which stays active and
        // uncounted.
        Find("Portal").SetActive(true);
        Enter("Portal", "Minion3");
        Run(3);
        Assert.Equal(2, GameLogic.Instance.NumberOfMinionsCollected);
        Assert.True(Find("Minion3").activeSelf);
    }

    [Fact]
    public void MinionsEnteringTogetherAreEachPulledInAndNoMoreThanTheMaximumAccepted()
    {
        Level();
        Move("Minion1", 12, 0);
        Enter("Portal", "Minion1");
        Move("Minion2", 15, 2);
        Enter("Portal", "Minion2");
        Enter("Portal", "Minion3");
        // All three enter before any time passes; the first two are each pulled in, and the third
        // is refused with its devil behaviour still on.
        Run(3);
        Assert.True(Vector2.Distance(Position("Minion1"), Position("PortalCenter")) < 0.3f + 1e-4f);
        Assert.True(Vector2.Distance(Position("Minion2"), Position("PortalCenter")) < 0.3f + 1e-4f);
        Assert.Equal(2, GameLogic.Instance.NumberOfMinionsCollected);
        Assert.True(Get<DevilMinion>("Minion3").enabled);
    }

    [Fact]
    public void TheCounterReadsCollectedOverTotal()
    {
        Level();
        Assert.Equal("0/3", Get<Text>("Counter").text);
        GameLogic.Instance.NumberOfMinionsCollected = 2;
        // The counter is rewritten on the next Step as NumberOfMinionsCollected over the total.
        Step();
        Assert.Equal("2/3", Get<Text>("Counter").text);
    }
}
