/*
 * Fills every device with one hue that sweeps the 0 to 360 circle as the ColorTimer animation
 * value advances, at the configured brightness and opacity.
 */
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.ColorEffects
{
    /// <summary>
    /// Renders a color effect that cycles through the color spectrum.
    /// </summary>
    public static class SpectrumCycle
    {
        public static void Render(ref Layer layer)
        {
            layer.ColorTimer.AnimationStep(layer.Colors.SpectrumCycle.CycleTime);
            var brightness = layer.Colors.SpectrumCycle.Brightness / 255d;
            var animHue = (layer.ColorTimer.ColorAnim * 360);

            if (layer.Colors.SpectrumCycle.Invert)
            {
                animHue += 180;
                // Keeps the inverted hue within range; e.g. 270 + 180 = 450 becomes 90.
                if (animHue > 360) animHue -= 360;
            }

            var C = Helpers.ColorFromHSV(
                layer.Colors.SpectrumCycle.Opacity,
                animHue,
                1,
                brightness);

            Helpers.ColorWholeKeyboard(ref layer, C);
            layer.Mouse.ColorAll(C);
            layer.Mousepad.ColorAll(C);
        }
    }
}
