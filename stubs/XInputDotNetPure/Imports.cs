// Stands in for the Windows XInput driver that GamePad calls, a device: it keeps four pads, whether
// each is connected and its state, which it writes in the XINPUT_STATE layout, and the motor speeds
// set on each.
using System;
using System.Runtime.InteropServices;

namespace XInputDotNetPure
{
    public class Pad
    {
        public bool Connected;
        public uint PacketNumber;
        public ushort Buttons;
        public byte LeftTrigger, RightTrigger;
        public short ThumbLX, ThumbLY, ThumbRX, ThumbRY;
        public float LeftMotor, RightMotor;
    }

    public static class Imports
    {
        private const uint ERROR_DEVICE_NOT_CONNECTED = 1167;

        public static readonly Pad[] Pads = { new Pad(), new Pad(), new Pad(), new Pad() };

        public static uint XInputGamePadGetState(uint dwUserIndex, IntPtr pState)
        {
            var pad = Pads[dwUserIndex];
            Marshal.WriteInt32(pState, 0, (int)pad.PacketNumber);
            Marshal.WriteInt16(pState, 4, (short)pad.Buttons);
            Marshal.WriteByte(pState, 6, pad.LeftTrigger);
            Marshal.WriteByte(pState, 7, pad.RightTrigger);
            Marshal.WriteInt16(pState, 8, pad.ThumbLX);
            Marshal.WriteInt16(pState, 10, pad.ThumbLY);
            Marshal.WriteInt16(pState, 12, pad.ThumbRX);
            Marshal.WriteInt16(pState, 14, pad.ThumbRY);
            return pad.Connected ? 0 : ERROR_DEVICE_NOT_CONNECTED;
        }

        public static void XInputGamePadSetState(uint dwUserIndex, float leftMotor, float rightMotor)
        {
            Pads[dwUserIndex].LeftMotor = leftMotor;
            Pads[dwUserIndex].RightMotor = rightMotor;
        }
    }
}
