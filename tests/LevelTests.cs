/*
 * Checks the level scene as it plays: the minion count and the starting Devil view, and switching
 * views by key or bumper. It also checks what a switch does to the platforms, minions, particles,
 * camera twirl and dust, as well as leaving for the menu, running and jumping, and the music and
 * change sounds. Each test drives input through Press, Pad and Step and reads the results from
 * scene objects found by name.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests : SceneTest
{
    private static GameLogic Logic
    {
        get { return GameLogic.Instance; }
    }

    [Fact]
    public void LevelStartCountsTheMinionsAndShowsTheFirstWorld()
    {
        Level();
        Assert.Equal(3, Logic.NumberOfMinions);
        Assert.Equal(ViewType.Devil, Logic.CurrentView);
        Assert.True(Find("DevilPlatform").activeSelf);
        Assert.False(Find("AngelPlatform").activeSelf);
        Assert.True(Player.Instance.dust.isPlaying);
    }

    [Fact]
    public void WithInitialMovementTheFirstRunSetsTheViewOnce()
    {
        // The flag is set inside the registered scene builder, so it is already true when the
        // scene loads and before the first Step.
        Engine.Register("initial", () =>
        {
            Scenes.Level();
            Object.FindObjectOfType<Player>().initialMovement = true;
        });
        Engine.Load("initial");
        Step();
        // With initialMovement set, both worlds start visible; the first stick input settles on
        // Devil and hides the Angel platform, and only the later W switches the view.
        Assert.True(Find("DevilPlatform").activeSelf);
        Assert.True(Find("AngelPlatform").activeSelf);

        Pad.LeftStickX = 1;
        Step();
        Assert.False(Find("AngelPlatform").activeSelf);
        Press(KeyCode.W);
        Step();
        Assert.Equal(ViewType.Angel, Logic.CurrentView);
        Assert.False(Find("DevilPlatform").activeSelf);
    }

    [Fact]
    public void ViewSwitchTurnsTheWorldsTwirlsAndChangesEveryMinion()
    {
        Level();
        ViewType raised = ViewType.Devil;
        int angelViews = 0;
        Logic.OnViewChange.AddListener(v => raised = v);
        Logic.OnAngelView.AddListener(() => angelViews++);

        Press(KeyCode.W);
        Assert.Equal(ViewType.Angel, raised);
        Assert.Equal(1, angelViews);
        Assert.True(Find("AngelPlatform").activeSelf);
        Assert.False(Find("DevilPlatform").activeSelf);
        Assert.False(Player.Instance.dust.isPlaying);
        // An angle strictly between 0 and 360 shows the twirl is still turning right after the
        // switch; one second later it has ended back at 0.
        float angle = Get<Twirl>("MainCamera").angle;
        Assert.InRange(angle, 1, 359);
        // Every child of Minions must take its angel form: circle collider on, box collider off,
        // no gravity, Angel layer, devil behaviour off.
        foreach (var minion in Find("Minions").transform.Cast<Transform>().Select(t => t.gameObject))
        {
            Assert.Equal("angel", minion.GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(minion.GetComponent<CircleCollider2D>().enabled);
            Assert.False(minion.GetComponent<BoxCollider2D>().enabled);
            Assert.Equal(0, minion.GetComponent<Rigidbody2D>().gravityScale);
            Assert.Equal(Scenes.Angel, minion.layer);
            Assert.False(minion.GetComponent<DevilMinion>().enabled);
        }
        Assert.True(Find("AngelParticles").activeSelf);
        Assert.False(Find("DevilParticles").activeSelf);
        Run(1);
        Assert.Equal(0, Get<Twirl>("MainCamera").angle);

        // Either bumper toggles the view, so right goes back to Devil and left then returns to
        // Angel.
        Press(Pad.RightBumper);
        Assert.Equal(ViewType.Devil, raised);
        Assert.True(Player.Instance.dust.isPlaying);
        Assert.Equal("devil", Get<SpriteRenderer>("Minion1").sprite.name);
        Assert.Equal(Scenes.Devil, Find("Minion1").layer);
        Assert.Equal(1, Get<Rigidbody2D>("Minion1").gravityScale);
        Press(Pad.LeftBumper);
        Assert.Equal(ViewType.Angel, Logic.CurrentView);
    }

    [Fact]
    public void EscapeOrCommandGoesBackToTheMenu()
    {
        Level();
        Press(KeyCode.Escape);
        Assert.Equal("menu", Application.loadedLevelName);
        // The level is loaded again because the first Escape already left it.
        Level();
        Press(Pad.Command);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void PlayerRunsJumpsFromTheGroundAndOffAWall()
    {
        Level();
        var player = Player.Instance;
        int wallJumps = 0;
        player.OnWallJump.AddListener(() => wallJumps++);
        Pad.LeftStickX = -0.5f;
        Step();
        // Horizontal speed scales with the stick, so -0.5 gives half of Speed to the left.
        Assert.Equal(-0.5f * player.Speed, player.rb.velocity.x);

        Press(KeyCode.Space);
        Assert.Equal(player.JumpSpeed, player.rb.velocity.y);
        Assert.Equal("Jump", LastSound("Effects"));
        Assert.Equal(0, wallJumps);

        // At (0, 3) the player is expected to touch neither ground nor wall, so Space must not
        // jump. At (9, 3) the player is expected to be against a wall, where the jump counts as a
        // wall jump.
        player.rb.velocity = Vector2.zero;
        Move("Player", 0, 3);
        Press(KeyCode.Space);
        Assert.Equal(0, player.rb.velocity.y);

        Move("Player", 9, 3);
        Press(Pad.Action1);
        Assert.Equal(player.JumpSpeed, player.rb.velocity.y);
        Assert.Equal(1, wallJumps);
    }

    [Fact]
    public void EachViewPlaysItsThemeAndChangeSoundWithTheOtherThemePaused()
    {
        Level();
        // The change sound plays at once, while the theme starts only within 0.6 seconds.
        Assert.Equal("DevilChange", LastSound("Effects"));
        Run(0.6f);
        Assert.Equal("DevilTheme", LastSound("MusicDevil"));
        Assert.True(Get<AudioSource>("MusicDevil").isPlaying);

        Press(KeyCode.W);
        Assert.Equal("AngelChange", LastSound("Effects"));
        Assert.False(Get<AudioSource>("MusicDevil").isPlaying);
        Run(0.6f);
        Assert.Equal("AngelTheme", LastSound("MusicAngel"));
        Assert.True(Get<AudioSource>("MusicAngel").isPlaying);
    }
}
