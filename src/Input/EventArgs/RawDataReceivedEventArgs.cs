/*
 * Carries a buffer read from a HID device, together with the device it came from and a separate
 * byte count.
 */
using HidSharp;

namespace CorsairEffectsEngine.Input.EventArgs
{
    internal class RawDataReceivedEventArgs : System.EventArgs
    {
        public HidDevice Device { get; }
        public byte[] Buffer { get; }
        public int Count { get; }

        public RawDataReceivedEventArgs(
            HidDevice device, 
            byte[] buffer, 
            int count)
        {
            Device = device;
            Buffer = buffer;
            Count = count;
        }
    }
}
