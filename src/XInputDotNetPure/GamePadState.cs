using System.Runtime.InteropServices;
namespace XInputDotNetPure
{
    public struct GamePadState
    {
        /// <summary>
        /// The driver's XINPUT_STATE, in its layout: packet number, buttons, two triggers and four
        /// thumb axes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RawState
        {
            public uint dwPacketNumber;
            public ushort wButtons;
            public byte bLeftTrigger;
            public byte bRightTrigger;
            public short sThumbLX;
            public short sThumbLY;
            public short sThumbRX;
            public short sThumbRY;
        }

        private bool isConnected;

        internal GamePadState(bool isConnected, RawState rawState)
        {
            this.isConnected = isConnected;
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }
    }
}
