/*
 * Paints a moving rainbow: each keyboard key gets a hue from its column or row position plus the
 * ColorTimer animation value, so the hue band scrolls as that value advances from call to call.
 * Direction selects the axis and sense, and the mouse copies one keyboard cell. The mousepad gets
 * its own pass over light indices with the same timer value, on a 15-step scale.
 */
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.ColorEffects
{
    /// <summary>
    /// Renders a color effect that creates a rainbow.
    /// </summary>
    public static class Rainbow
    {
        public static void Render(ref Layer layer)
        {
            var animHue = 0d;
            var direction = layer.Colors.Rainbow.Direction;
            // Divides by 255, so a setting of 255 gives value 1 in ColorFromHSV.
            var brightness = layer.Colors.Rainbow.Brightness / 255d;
            // Invert shifts every hue half a turn; ColorFromHSV wraps it back into 0 to 360.
            var invertHue = layer.Colors.Rainbow.Invert == true ? 180 : 0;

            // Advanced once per call before any pixel, so every key in this frame uses the same
            // ColorAnim.
            layer.ColorTimer.AnimationStep(layer.Colors.Rainbow.CycleTime);

            for (var row = 0; row < SelectedDevices.Keyboard.Height; row++)
            {
                for (var col = 0; col < SelectedDevices.Keyboard.Width; col++)
                {
                    // Matrix cells holding 255 have no LED and are left untouched.
                    if (SelectedDevices.Keyboard.Map.LedMatrix[row, col] == 255)
                        continue;

                    switch (direction)
                    {
                        case "directionRight":
                            // Reduces to 1 - col/Width + ColorAnim, the mirror of the Left case,
                            // so hue falls as the column grows.
                            animHue = 1 - ((col - (layer.ColorTimer.ColorAnim * SelectedDevices.Keyboard.Width)) / (SelectedDevices.Keyboard.Width));
                            break;
                        case "directionLeft":
                            // col/Width + ColorAnim; with width 24, column 6 and ColorAnim 0.25
                            // this gives 0.5, a hue of 180.
                            animHue = (col + (layer.ColorTimer.ColorAnim * SelectedDevices.Keyboard.Width)) / (SelectedDevices.Keyboard.Width);
                            break;
                        case "directionUp":
                            // The Width factors cancel, leaving 1 - ColorAnim; the row fraction
                            // minus that is then brought back up by adding 1 when negative.
                            animHue = 1 - (layer.ColorTimer.ColorAnim * SelectedDevices.Keyboard.Width / (SelectedDevices.Keyboard.Width));
                            animHue = ((row / (double)SelectedDevices.Keyboard.Height) - animHue);
                            if (animHue < 0) animHue++;
                            break;
                        case "directionDown":
                            animHue = (layer.ColorTimer.ColorAnim * SelectedDevices.Keyboard.Width / (SelectedDevices.Keyboard.Width));
                            animHue = 1 - ((row / (double)SelectedDevices.Keyboard.Height) - animHue);
                            if (animHue < 0) animHue++;
                            break;
                    }

                    layer.Keyboard.Canvas[col, row] = Helpers.ColorFromHSV(layer.Colors.Rainbow.Opacity, animHue * 360 + invertHue, 1, brightness);
                }
            }

            // Reads the bottom-right canvas cell; if that cell has no LED it was skipped above and
            // keeps its earlier value.
            layer.Mouse.ColorAll(layer.Keyboard.Canvas[SelectedDevices.Keyboard.Width - 1, SelectedDevices.Keyboard.Height - 1]);

            #region mousepad
            var mprows = 15;

            for (var mousepadRow = 0; mousepadRow < mprows + 1; mousepadRow++)
            {
                switch (direction)
                {
                    case "directionLeft":
                    case "directionUp":
                        // Left and Up share the falling formula and Right and Down the rising one,
                        // so the mousepad scrolls in one sense for each pair.
                        animHue = 1 - ((mousepadRow - (layer.ColorTimer.ColorAnim * mprows)) / mprows);
                        break;
                    case "directionRight":
                    case "directionDown":
                        animHue = (mousepadRow + (layer.ColorTimer.ColorAnim * mprows)) / mprows;
                        break;
                }

                layer.Mousepad.ColorLight(mousepadRow, Helpers.ColorFromHSV(layer.Colors.Rainbow.Opacity, animHue * 360 + invertHue, 1, brightness));
            }
            #endregion
        }
    }
}
