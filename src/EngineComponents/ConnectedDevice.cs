using System;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// These fields are static, so one selection is shared by the whole app. Each field is null
    /// until assigned.
    /// </summary>
    public static class SelectedDevices
    {
        public static ConnectedDevice Keyboard;
        public static String KeyboardLayout;
        public static ConnectedDevice Mouse;
        public static ConnectedDevice Headset;
        public static ConnectedDevice Mousepad;
    }

    /// <summary>
    /// None is 0, so a default DeviceType means no device.
    /// </summary>
    public enum DeviceType { None, Keyboard, Mouse, Headset, Mousepad }

    /// <summary>
    /// A model chosen in the options, as the device list describes it, with the HID interface
    /// that takes its lighting reports when it is plugged in. A keyboard is selected even while
    /// it is unplugged, because the layers take their canvas size from it; Pointer is then null
    /// and nothing is sent.
    /// </summary>
    public class ConnectedDevice
    {
        public string Name;
        public DeviceType Type;
        /// <summary>
        /// The model's USB product id under vendor 0x1B1C.
        /// </summary>
        public int ProductId;
        /// <summary>
        /// Keyboards only: the light map's columns and rows.
        /// </summary>
        public int Width;
        public int Height;
        public DeviceMap Map;
        public HidSharp.HidDevice Pointer;
    }

    /// <summary>
    /// Where each light sits on a keyboard's grid of cells.
    /// </summary>
    public class DeviceMap
    {
        /// <summary>
        /// Indexed [row, column]; each cell holds the HardwareLedId of the key over it, or 255
        /// where there is no key. A key wider than one unit covers several cells, so effects that
        /// draw on the grid light it wherever they touch it.
        /// </summary>
        public byte[,] LedMatrix;
    }
}
