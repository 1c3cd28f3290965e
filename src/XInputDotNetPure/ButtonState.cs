/*
 * Names two button states: pressed or released.
 */
namespace XInputDotNetPure
{
    public enum ButtonState
    {
        Pressed,
        Released,
    }
}
