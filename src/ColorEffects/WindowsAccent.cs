using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.ColorEffects
{
    /// <summary>
    /// Renders the color that is defined by Windows.
    /// </summary>
    public static class WindowsAccent
    {
        /// <summary>
        /// Puts the Windows accent colour on every device.
        /// </summary>
        public static void Render(ref Layer layer)
        {
            var color = WindowsAccentColor.GetColor(ref layer);
            Helpers.ColorWholeKeyboard(ref layer, color);
            layer.Mouse.ColorAll(color);
            layer.Mousepad.ColorAll(color);
        }
    }
}
