/*
 * Checks the menu scene: the panel animations, the Start, Credits, Back and Exit buttons, the
 * cross-fading backgrounds, and which objects survive a scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    private static void Click(string button)
    {
        // Steps once after the click, so whatever the handlers start gets a frame to run.
        Get<Button>(button).onClick.Invoke();
        Step();
    }

    [Fact]
    public void MenuAnimatesItsPanelsAndStartLoadsTheLevelAfterTheExitClip()
    {
        Engine.Load("menu");
        // The menu panel's entry clip starts between 0.4 and 0.6 seconds after the load.
        Run(0.4f);
        Assert.Null(Get<Animation>("MenuPanel").playing);
        Run(0.2f);
        Assert.Equal("EnterAnimation", Get<Animation>("MenuPanel").playing);

        Click("Credits");
        Assert.Equal("ExitAnimation", Get<Animation>("MenuPanel").playing);
        Assert.Equal("EnterAnimation", Get<Animation>("CreditsPanel").playing);
        Click("Back");
        Assert.Equal("EnterAnimation", Get<Animation>("MenuPanel").playing);
        Assert.Equal("ExitAnimation", Get<Animation>("CreditsPanel").playing);
        Assert.Equal("ButtonClick", LastSound("Effects"));

        Click("Start");
        Assert.Equal("ExitAnimation", Get<Animation>("MenuPanel").playing);
        // The level loads between 0.9 and 1.1 seconds after Start, once the exit clip has played.
        Run(0.9f);
        Assert.Equal("menu", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("HackATron_LeveL", Application.loadedLevelName);
    }

    [Fact]
    public void BackgroundsCrossFadeEveryFiveSeconds()
    {
        Engine.Load("menu");
        Run(4.9f);
        Assert.Equal(1, Get<Image>("DevilBackground").color.a);
        // Between 4.9 and 6.2 seconds the devil image fades out and the angel one fades in; by
        // 11.2 seconds they have swapped back.
        Run(1.3f);
        Assert.Equal(0, Get<Image>("DevilBackground").color.a);
        Assert.Equal(1, Get<Image>("AngelBackground").color.a);
        Run(5);
        Assert.Equal(1, Get<Image>("DevilBackground").color.a);
        Assert.Equal(0, Get<Image>("AngelBackground").color.a);
    }

    [Fact]
    public void ExitQuits()
    {
        Engine.Load("menu");
        Click("Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void AKeptObjectSurvivesALoadAndTheRestIsDestroyed()
    {
        Engine.Load("menu");
        var keeper = Find("Keeper");
        var menu = Find("Menu");
        Engine.Load("HackATron_LeveL");
        Assert.Contains(keeper, Engine.Objects);
        Assert.DoesNotContain(menu, Engine.Objects);
        // Uses == null rather than Assert.Null, since a destroyed Unity object compares equal to
        // null while the variable still holds it.
        Assert.True(menu == null);
    }
}
