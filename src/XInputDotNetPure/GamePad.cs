/*
 * Wraps native XInput calls. GetState allocates an unmanaged buffer sized for the raw state struct
 * and lets the import fill it. It then copies the result into a managed struct, frees the buffer
 * and treats a zero status as connected. SetVibration forwards motor levels unchanged.
 */
using System;
using System.Runtime.InteropServices;
namespace XInputDotNetPure
{
    public class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            IntPtr statePointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GamePadState.RawState)));
            uint status = Imports.XInputGamePadGetState((uint)playerIndex, statePointer);
            GamePadState.RawState rawState = (GamePadState.RawState)Marshal.PtrToStructure(statePointer, typeof(GamePadState.RawState));
            Marshal.FreeHGlobal(statePointer);
            return new GamePadState(status == 0u, rawState);
        }
        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            Imports.XInputGamePadSetState((uint)playerIndex, leftMotor, rightMotor);
        }
    }
}
