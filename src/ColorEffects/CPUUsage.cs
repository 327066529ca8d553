using System.Windows.Media;
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.ColorEffects
{
    /// <summary>
    /// Fills the keyboard with a color based on the current CPU usage.
    /// </summary>
    public static class CpuUsage
    {
        /// <summary>
        /// Splits usage from 0 to 1 into four quarters and blends between neighbouring colours in
        /// each. Example: usage 0.6 gives Color3 to Color4 at (0.6-0.5)*4 = 0.4.
        /// </summary>
        public static void Render(ref Layer layer)
        {
            var usage = CpuUsageReader.GetUsage();

            Color c;

            // Solve what color we should display according to usage
            if (usage <= 0.25)
                c = Helpers.BlendColors(layer.Colors.CpuUsage.Color1, layer.Colors.CpuUsage.Color2, usage * 4);
            else if (usage > 0.25 && usage <= 0.5)
                c = Helpers.BlendColors(layer.Colors.CpuUsage.Color2, layer.Colors.CpuUsage.Color3, (usage - 0.25) * 4);
            else if (usage > 0.5 && usage <= 0.75)
                c = Helpers.BlendColors(layer.Colors.CpuUsage.Color3, layer.Colors.CpuUsage.Color4, (usage - 0.5) * 4);
            else
                c = Helpers.BlendColors(layer.Colors.CpuUsage.Color4, layer.Colors.CpuUsage.Color5, (usage - 0.75) * 4);

            Helpers.ColorWholeKeyboard(ref layer, c);
            layer.Mouse.ColorAll(c);
            layer.Mousepad.ColorAll(c);
        }
    }
}
