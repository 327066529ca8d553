using System;
using System.Windows.Media;
using Microsoft.Win32;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// The Windows accent colour, read from the registry (DWM AccentColor, stored as 0xAABBGGRR)
    /// again once the layer's RefreshTime in seconds has passed.
    /// </summary>
    public static class WindowsAccentColor
    {
        private static Color color = Colors.White;
        private static DateTime lastRead = DateTime.MinValue;

        public static Color GetColor(ref Layer layer)
        {
            if ((DateTime.Now - lastRead).TotalSeconds >= layer.Colors.WindowsAccent.RefreshTime)
            {
                lastRead = DateTime.Now;
                try
                {
                    var value = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\DWM", "AccentColor", null);
                    if (value is int abgr)
                        color = Color.FromArgb(255, (byte)abgr, (byte)(abgr >> 8), (byte)(abgr >> 16));
                }
                catch (Exception ex)
                {
                    Log.NewMessage(LogType.Warning, "Could not read the Windows accent colour: " + ex.Message);
                }
            }
            return color;
        }
    }
}
