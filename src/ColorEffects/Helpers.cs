using System;
using System.Windows.Media;
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.ColorEffects
{
    /// <summary>
    /// Paints a layer's keyboard canvas and mixes colours for the colour effects.
    /// </summary>
    public static class Helpers
    {
        public static void ColorWholeKeyboard(ref Layer layer, Color color)
        {
            for (int x = 0; x < layer.Keyboard.Width; x++)
                for (int y = 0; y < layer.Keyboard.Height; y++)
                    layer.Keyboard.Canvas[x, y] = color;
        }

        /// <summary>
        /// Rows 1 to 7 are the seven key rows counted from the top; on a keyboard with a light bar
        /// above them (8 rows) they start one row lower, as the spectrograph does.
        /// </summary>
        public static void ColorWholeRow(ref Layer layer, Color color, int row)
        {
            int y = row - 1 + (layer.Keyboard.Height - 7);
            if (y < 0 || y >= layer.Keyboard.Height)
                return;
            for (int x = 0; x < layer.Keyboard.Width; x++)
                layer.Keyboard.Canvas[x, y] = color;
        }

        /// <summary>
        /// Columns are 0-based canvas columns.
        /// </summary>
        public static void ColorWholeColumn(ref Layer layer, Color color, int column)
        {
            if (column < 0 || column >= layer.Keyboard.Width)
                return;
            for (int y = 0; y < layer.Keyboard.Height; y++)
                layer.Keyboard.Canvas[column, y] = color;
        }

        /// <summary>
        /// Mixes every channel, alpha included: amount 0 gives from, 1 gives to.
        /// </summary>
        public static Color BlendColors(Color from, Color to, double amount)
        {
            amount = Math.Max(0, Math.Min(1, amount));
            return Color.FromArgb(
                (byte)(from.A + (to.A - from.A) * amount),
                (byte)(from.R + (to.R - from.R) * amount),
                (byte)(from.G + (to.G - from.G) * amount),
                (byte)(from.B + (to.B - from.B) * amount));
        }

        /// <summary>
        /// Hue in degrees (wrapped into 0..360, the rainbow passes values past 360), saturation
        /// and value 0..1.
        /// </summary>
        public static Color ColorFromHSV(byte alpha, double hue, double saturation, double value)
        {
            hue = ((hue % 360) + 360) % 360;
            int sector = (int)(hue / 60) % 6;
            double f = hue / 60 - Math.Floor(hue / 60);

            value = value * 255;
            byte v = (byte)value;
            byte p = (byte)(value * (1 - saturation));
            byte q = (byte)(value * (1 - f * saturation));
            byte t = (byte)(value * (1 - (1 - f) * saturation));

            switch (sector)
            {
                case 0: return Color.FromArgb(alpha, v, t, p);
                case 1: return Color.FromArgb(alpha, q, v, p);
                case 2: return Color.FromArgb(alpha, p, v, t);
                case 3: return Color.FromArgb(alpha, p, q, v);
                case 4: return Color.FromArgb(alpha, t, p, v);
                default: return Color.FromArgb(alpha, v, p, q);
            }
        }
    }
}
