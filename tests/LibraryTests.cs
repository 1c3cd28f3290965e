/*
 * Checks library code outside the game scenes: the SafeEvent classes with zero, one and two
 * arguments, and the sample scene that turns a cube by stick and tints it by buttons. It also
 * checks that GamePad reads connection and writes motor speeds through the pad array in Imports.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class LibraryTests : SceneTest
{
    [Fact]
    public void SafeEventsAddOnceRemoveInvokeCountAndClear()
    {
        int calls = 0;
        System.Action plain = () => calls++;
        var none = new SafeEvent();
        // Invoking with no listeners must do nothing; adding the same listener twice keeps one, so
        // calls ends at 1.
        none.Invoke();
        none.AddListener(plain);
        none.AddListener(plain);
        none.Invoke();
        Assert.Equal(1, calls);
        Assert.Equal(1, none.GetListenerCount());
        none.ClearDelegate();
        none.Invoke();
        none.AddListener(plain);
        none.Invoke();
        Assert.Equal(2, calls);
        none.RemoveListener(plain);
        none.RemoveListener(plain);
        none.Invoke();
        Assert.Equal(2, calls);
        Assert.Equal(0, none.GetListenerCount());

        int sum = 0;
        System.Action<int> one = v => sum += v;
        var single = new SafeEvent<int>();
        single.Invoke(1);
        single.AddListener(one);
        single.AddListener(one);
        single.Invoke(2);
        // Traced: Invoke(2) with a single registration adds 2, Invoke(3) brings sum to 5, and
        // after removal Invoke(4) leaves it at 5.
        Assert.Equal(2, sum);
        single.ClearDelegate();
        Assert.True(single.IsEmpty());
        single.AddListener(one);
        single.Invoke(3);
        Assert.Equal(5, sum);
        single.RemoveListener(one);
        single.RemoveListener(one);
        single.Invoke(4);
        Assert.Equal(5, sum);

        System.Action<int, int> two = (a, b) => sum += a * b;
        var pair = new SafeEvent<int, int>();
        pair.AddListener(two);
        pair.AddListener(two);
        pair.Invoke(2, 3);
        // 11 = 5 + 2 * 3, so the doubled AddListener still registered two only once.
        Assert.Equal(11, sum);
        pair.ClearDelegate();
        Assert.Equal(0, pair.GetListenerCount());
        pair.AddListener(two);
        pair.Invoke(1, 1);
        Assert.Equal(12, sum);
        pair.RemoveListener(two);
        pair.Invoke(1, 1);
        Assert.Equal(12, sum);
    }

    [Fact]
    public void TheSampleCubeTurnsByTheStickAndBlendsTheButtonColours()
    {
        Engine.Load("BasicExample");
        var cube = Find("Cube");
        var material = cube.GetComponent<Renderer>().material;
        Pad.LeftStickX = 1;
        Pad.LeftStickY = 0.5f;
        Pad.Action1.SetState(true);
        Step();
        // Stick X of 1 turns yaw by -500 degrees per second and stick Y of 0.5 pitches by 250,
        // over one frame of Frame seconds.
        Assert.Equal(-500f * Frame, cube.transform.eulerAngles.y, 3);
        Assert.Equal(250f * Frame, cube.transform.eulerAngles.x, 3);
        // Colours are compared as strings, which Color formats to three decimals, so float noise
        // cannot fail the check; each button alone gives its own tint and both together give the
        // blend.
        Assert.Equal(new Color(1, 0.5f, 0.5f).ToString(), material.color.ToString());
        Pad.Action2.SetState(true);
        Step();
        Assert.Equal(new Color(0.5f, 0.5f, 0).ToString(), material.color.ToString());
        Pad.Action1.SetState(false);
        Step();
        Assert.Equal(new Color(0.5f, 1, 0.5f).ToString(), material.color.ToString());
    }

    [Fact]
    public void GamePadTellsWhetherThePadIsConnectedAndSendsTheMotorSpeeds()
    {
        // PlayerIndex.Three reads Imports.Pads[2]; the finally block clears the flag again because
        // Pads is static and shared by every test.
        Assert.False(GamePad.GetState(PlayerIndex.Three).IsConnected);
        Imports.Pads[2].Connected = true;
        try
        {
            Assert.True(GamePad.GetState(PlayerIndex.Three).IsConnected);
            Assert.False(GamePad.GetState(PlayerIndex.Two).IsConnected);
        }
        finally
        {
            Imports.Pads[2].Connected = false;
        }
        GamePad.SetVibration(PlayerIndex.Four, 0.25f, 0.75f);
        Assert.Equal(0.25f, Imports.Pads[3].LeftMotor);
        Assert.Equal(0.75f, Imports.Pads[3].RightMotor);
    }
}
