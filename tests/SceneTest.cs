/*
 * Base class for scene tests, with helpers that drive the game one fixed frame at a time. The
 * static constructor registers the scenes once, and each test instance installs a fresh
 * InputDevice as the active device. The helpers then press keys or controls, find objects by name,
 * move them and send trigger messages. Tests call Level first, because Find searches only the
 * objects that are loaded.
 */
using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each on a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    /// <summary>
    /// Fixed step of one sixtieth of a second, used by every stepping helper.
    /// </summary>
    protected const float Frame = 1f / 60;

    static SceneTest()
    {
        Scenes.Register();
    }

    protected SceneTest()
    {
        InputManager.ActiveDevice = new InputDevice();
    }

    protected static InputDevice Pad
    {
        get { return InputManager.ActiveDevice; }
    }

    protected static void Run(float seconds)
    {
        // The frame count is rounded, so Run(3) gives 180 steps and Run(0.001) gives none.
        for (int frame = 0; frame < System.Math.Round(seconds / Frame); frame++)
            Engine.Step(Frame);
    }

    protected static void Step()
    {
        Engine.Step(Frame);
    }

    protected static void Press(KeyCode key)
    {
        Engine.Press(key);
        Step();
    }

    protected static void Press(InputControl control)
    {
        // The control is held for exactly one frame and released after that step, so the next
        // frame sees it up.
        control.SetState(true);
        Step();
        control.SetState(false);
    }

    protected static GameObject Find(string name)
    {
        // First throws when no object has the name, and the first match wins when names repeat.
        return Engine.Objects.First(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    protected static void Move(string name, float x, float y)
    {
        Find(name).transform.position = new Vector3(x, y, 0);
    }

    protected static void Enter(string trigger, string other)
    {
        // The message goes by name to the trigger object, with the other object's collider, and no
        // frame is stepped, so callers step themselves.
        Find(trigger).SendMessage("OnTriggerEnter2D", Find(other).GetComponent<Collider2D>());
    }

    protected static void Exit(string trigger, string other)
    {
        Find(trigger).SendMessage("OnTriggerExit2D", Find(other).GetComponent<Collider2D>());
    }

    protected static string LastSound(string source)
    {
        // Gives null when the source has started nothing.
        return Get<AudioSource>(source).lastStarted?.name;
    }

    /// <summary> The level, loaded and run one frame. </summary>
    protected static void Level()
    {
        Engine.Load("HackATron_LeveL");
        Step();
    }
}
