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
}
