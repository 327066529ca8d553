/*
 * Paints each of seven keyboard rows, numbered 1 to 7, with its own configured color, then sets
 * the five mouse lights from a subset of those same colors.
 */
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.ColorEffects
{
    /// <summary>
    /// Fills the keyboard rows with a defined color.
    /// </summary>
    public static class DefinedRows
    {
        public static void Render(ref Layer layer)
        {
            Helpers.ColorWholeRow(ref layer, layer.Colors.DefinedRows.Color1, 1);
            Helpers.ColorWholeRow(ref layer, layer.Colors.DefinedRows.Color2, 2);
            Helpers.ColorWholeRow(ref layer, layer.Colors.DefinedRows.Color3, 3);
            Helpers.ColorWholeRow(ref layer, layer.Colors.DefinedRows.Color4, 4);
            Helpers.ColorWholeRow(ref layer, layer.Colors.DefinedRows.Color5, 5);
            Helpers.ColorWholeRow(ref layer, layer.Colors.DefinedRows.Color6, 6);
            Helpers.ColorWholeRow(ref layer, layer.Colors.DefinedRows.Color7, 7);

            // Mouse lights 0 to 4 take Colors 1, 3, 4, 5 and 6; Color2 and Color7 reach only the
            // keyboard, and the mousepad is not touched here.
            layer.Mouse.ColorLight(0, layer.Colors.DefinedRows.Color1);
            layer.Mouse.ColorLight(1, layer.Colors.DefinedRows.Color3);
            layer.Mouse.ColorLight(2, layer.Colors.DefinedRows.Color4);
            layer.Mouse.ColorLight(3, layer.Colors.DefinedRows.Color5);
            layer.Mouse.ColorLight(4, layer.Colors.DefinedRows.Color6);
        }
    }
}
