using System;
using System.Globalization;
using System.Linq;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using XInputDotNetPure;

/// <summary>
/// Does the Unity host's part: loads the first scene (the first argument, else "menu"), runs
/// frames at 60 a second, and plays the typed commands (README.md) until Application.Quit or the
/// end of the input.
/// </summary>
public static class Program
{
    private const float Frame = 1f / 60;

    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "menu");
        Console.WriteLine(Status());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                Run(words);
                Console.WriteLine(Status());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    private static void Run(string[] w)
    {
        var device = InputManager.ActiveDevice;
        switch (w[0])
        {
            case "pad" when w.Length > 2:
                typeof(InputDevice).GetField(w[1]).SetValue(device, Number(w[2]));
                break;
            case "pad":
                var control = (InputControl)typeof(InputDevice).GetField(w[1]).GetValue(device);
                control.SetState(true);
                Engine.Step(Frame);
                control.SetState(false);
                return;
            case "click":
                Find(w[1]).GetComponent<Button>().onClick.Invoke();
                break;
            case "move":
                var moved = Find(w[1]).transform;
                moved.position = new Vector3(Number(w[2]), Number(w[3]), moved.position.z);
                break;
            case "enter":
            case "exit":
                var message = w[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                Find(w[1]).SendMessage(message, Find(w[2]).GetComponent<Collider2D>());
                break;
            case "wait":
                for (int frame = 0; frame < Math.Round(Number(w[1]) / Frame) && !Engine.QuitRequested; frame++)
                    Engine.Step(Frame);
                return;
            case "show":
                Console.WriteLine(Show(Find(w[1])));
                return;
            case "gamepad":
                var index = (PlayerIndex)int.Parse(w[1]);
                if (w.Length > 3)
                    GamePad.SetVibration(index, Number(w[2]), Number(w[3]));
                var pad = Imports.Pads[(int)index];
                Console.WriteLine("pad {0}: connected {1}, motors {2} {3}", index, GamePad.GetState(index).IsConnected, pad.LeftMotor, pad.RightMotor);
                return;
            default:
                Engine.Press(Enum.Parse<KeyCode>(w[0]));
                break;
        }
        Engine.Step(Frame);
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
    }

    private static string Status()
    {
        var status = Application.loadedLevelName;
        var player = GameLogic.Instance == null ? null : Player.Instance;
        if (player != null)
            status += string.Format(" | view {0} | minions {1} | player {2} velocity {3}", GameLogic.Instance.CurrentView,
                Engine.Objects.Select(o => o.GetComponent<Text>()).FirstOrDefault(t => t != null)?.text,
                player.transform.position, player.rb.velocity);
        return status;
    }

    private static string Show(GameObject o)
    {
        var t = o.transform;
        var shown = string.Format("{0}: active {1}, position {2}, scale {3}, rotation {4}", o.name, o.activeInHierarchy, t.position, t.localScale, t.eulerAngles);
        foreach (var c in o.GetComponents<Component>())
            shown += c switch
            {
                Rigidbody2D rb => ", velocity " + rb.velocity + ", gravity " + rb.gravityScale,
                SpriteRenderer sr => ", sprite " + sr.sprite?.name + (sr.enabled ? "" : " (hidden)"),
                Renderer r => ", colour " + r.material.color,
                Image i => ", colour " + i.color,
                Text text => ", text " + text.text,
                ParticleSystem p => ", particles " + (p.isPlaying ? "playing" : "stopped") + (p.enableEmission ? " emitting" : ""),
                MinionBehaviour m => string.Format(", {0} {1}{2}", m.GetType().Name, m.enabled ? "on" : "off", m.Active ? " active" : " inactive"),
                SwitchController s => ", switch " + (s.Active ? "Active" : "Inactive") + (s.Lock ? " locked" : ""),
                BloomAndFlares b => ", bloom " + b.bloomIntensity,
                Twirl tw => ", twirl " + tw.angle,
                _ => "",
            };
        return shown;
    }
}
