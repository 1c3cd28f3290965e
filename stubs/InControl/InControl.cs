// Stands in for the parts of InControl that the vendored files and the scripts use. No gamepad is
// attached to these machines: the host sets the active device's sticks and buttons.
using UnityEngine;

namespace InControl
{
    public static class InputManager
    {
        public static InputDevice ActiveDevice { get; set; } = new InputDevice();
    }

    public class InputDevice
    {
        public float LeftStickX, LeftStickY;
        public readonly InputControl Action1 = new InputControl(), Action2 = new InputControl();
        public readonly InputControl LeftBumper = new InputControl(), RightBumper = new InputControl();
        public readonly InputControl Command = new InputControl();
    }

    public class InputControl
    {
        private int pressedFrame = -1;

        public bool IsPressed { get; private set; }

        /// <summary> True only in the frame after it went from released to pressed. </summary>
        public bool WasPressed
        {
            get { return pressedFrame == Time.frameCount; }
        }

        public void SetState(bool pressed)
        {
            if (pressed && !IsPressed)
                pressedFrame = Time.frameCount + 1;
            IsPressed = pressed;
        }
    }

    public class BindingSource
    {
    }

    public class BindingListenOptions
    {
    }
}
