/*
 * Lays a horizontal gradient across the keyboard columns and a vertical one along the mousepad,
 * using two to five evenly spaced color stops. The highest enabled color flag decides how many
 * stops exist. Both passes walk forward with a stop index i: on reaching a stop they emit that
 * stop's color exactly and advance, and between stops they blend linearly from the previous stop
 * toward the next. The mouse takes the last column's color.
 */
using CorsairEffectsEngine.EngineComponents;
using System;
using System.Windows.Media;

namespace CorsairEffectsEngine.ColorEffects
{
    public static class Gradient
    {
        public static void Render(ref Layer layer)
        {
            double[] steps;

            // Stop positions as fractions of the width; Color5Enabled is tested first, so enabling
            // it gives five stops whatever the lower flags say.
            if (layer.Colors.Gradient.Color5Enabled.Value)
                steps = new[] { 0, 0.25, 0.5, 0.75, 1 };
            else if (layer.Colors.Gradient.Color4Enabled.Value)
                steps = new[] { 0, 0.333, 0.666, 1 };
            else if (layer.Colors.Gradient.Color3Enabled.Value)
                steps = new[] { 0, 0.5, 1 };
            else
                steps = new double[] { 0, 1 };

            int i = 0;
            double percent = 0;
            double gradientWidth = 0;
            Color color = Color.FromArgb(0, 0, 0, 0);
            Color[] colors = { layer.Colors.Gradient.Color1,
                                        layer.Colors.Gradient.Color2,
                                        layer.Colors.Gradient.Color3,
                                        layer.Colors.Gradient.Color4,
                                        layer.Colors.Gradient.Color5 };

            for (int col = 0; col < layer.Keyboard.Canvas.GetLength(0); col++)
            {
                // col never reaches the width, so percent stays below 1 and the final stop is only
                // approached: the last columns are blends toward the last color.
                percent = Math.Abs(col / (double)layer.Keyboard.Canvas.GetLength(0));

                if (percent >= steps[i])
                {
                    color = colors[i];
                    i++;
                }
                else
                {
                    var color0 = colors[i - 1];
                    var color1 = colors[i];
                    // steps[1] is the spacing between stops, so this is the fraction of the way to
                    // the next stop; e.g. with stops {0, 0.5, 1} and 20 columns, column 5 gives
                    // percent 0.25 and an even blend of colors[0] and colors[1].
                    gradientWidth = (percent - steps[i - 1]) / steps[1];

                    color = Color.FromArgb(
                        (byte)(color0.A - (color0.A - color1.A) * gradientWidth),
                        (byte)(color0.R - (color0.R - color1.R) * gradientWidth),
                        (byte)(color0.G - (color0.G - color1.G) * gradientWidth),
                        (byte)(color0.B - (color0.B - color1.B) * gradientWidth)
                        );
                }

                Helpers.ColorWholeColumn(ref layer, color, col);
            }

            // color still holds the value computed for the last column.
            layer.Mouse.ColorAll(color);

            i = 0;

            for (int row = 0; row < 15; row++)
            {
                percent = Math.Abs(row / 15d);

                if (percent >= steps[i])
                {
                    color = colors[i];
                    i++;
                }
                else
                {
                    var color0 = colors[i - 1];
                    var color1 = colors[i];
                    gradientWidth = (percent - steps[i - 1]) / steps[1];

                    color = Color.FromArgb(
                        (byte)(color0.A - (color0.A - color1.A) * gradientWidth),
                        (byte)(color0.R - (color0.R - color1.R) * gradientWidth),
                        (byte)(color0.G - (color0.G - color1.G) * gradientWidth),
                        (byte)(color0.B - (color0.B - color1.B) * gradientWidth)
                        );
                }

                // Row 0 writes light 14, so the first stop sits at that end of the mousepad and
                // the gradient runs toward light 0.
                layer.Mousepad.ColorLight(14 - row, color);
            }
        }
    }
}
