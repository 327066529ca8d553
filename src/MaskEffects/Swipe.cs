/*
 * Sweeps a vertical band across a layer's keyboard mask and reverses direction each time the
 * timer's animation value drops. Optional stepped fade bands are drawn on both sides of the band.
 * The mouse gets one uniform brightness, set by how far the band has crossed the keyboard edge on
 * the configured mouse side.
 */
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.MaskEffects
{
    public static class Swipe
    {
        public static void Render(ref Layer layer)
        {
            double x = 0;
            double peakWidth = layer.SwipeSettings.Width;
            double maskWidth = layer.Keyboard.Width;
            double maskHeight = layer.Keyboard.Height;

            // Move the mask ahead by a time delta.
            layer.MaskTimer.AnimationStep(layer.SwipeSettings.Time);

            if (layer.MaskTimer.PreviousAnim > layer.MaskTimer.MaskAnim)
            {
                // The mask reached the end. Change left to right with right to left etc.
                layer.MaskTimer.TravelRight = !layer.MaskTimer.TravelRight;
            }

            if (layer.MaskTimer.TravelRight)
            {
                // x spans from -6 to W + 6 peakWidths, so even the widest fade starts and ends off
                // the mask: with width 24 and peakWidth 1, MaskAnim 0 gives -6, 0.5 gives 12 and 1
                // gives 30. A directionLeft style leaves x at 0 on this pass.
                if (layer.SwipeSettings.Style != "directionLeft")
                    x = ((maskWidth + 12 * peakWidth) * layer.MaskTimer.MaskAnim) - (6 * peakWidth);

                // Saved every frame so the next frame can detect the drop that flips direction.
                layer.MaskTimer.PreviousAnim = layer.MaskTimer.MaskAnim;
            }
            else
            {
                // Mirrors the rightward formula with 1 - MaskAnim; a directionRight style leaves x
                // at 0 on this pass.
                if (layer.SwipeSettings.Style != "directionRight")
                    x = ((maskWidth + 12 * peakWidth) * (1 - layer.MaskTimer.MaskAnim)) - (6 * peakWidth);

                layer.MaskTimer.PreviousAnim = layer.MaskTimer.MaskAnim;
            }

            // The core band is two peakWidths wide at full value; each EdgeFade level adds a
            // dimmer band on both sides, out to six peakWidths from the centre.
            layer.Keyboard.AddSquare(new Coordinate(x - (1 * peakWidth), 0), new Coordinate(x + (1 * peakWidth), maskHeight - 1), 255);

            if (layer.SwipeSettings.EdgeFade >= 1)
            {
                // Level 1 bands run from 1 to 3 peakWidths out at 192; levels 2 to 4 each add one
                // more peakWidth, at 128, 64 and 32.
                layer.Keyboard.AddSquare(new Coordinate(x + (1 * peakWidth), 0), new Coordinate(x + (3 * peakWidth), maskHeight - 1), 192);
                layer.Keyboard.AddSquare(new Coordinate(x - (3 * peakWidth), 0), new Coordinate(x - (1 * peakWidth), maskHeight - 1), 192);
            }

            if (layer.SwipeSettings.EdgeFade >= 2)
            {
                layer.Keyboard.AddSquare(new Coordinate(x + (3 * peakWidth), 0), new Coordinate(x + (4 * peakWidth), maskHeight - 1), 128);
                layer.Keyboard.AddSquare(new Coordinate(x - (4 * peakWidth), 0), new Coordinate(x - (3 * peakWidth), maskHeight - 1), 128);
            }

            if (layer.SwipeSettings.EdgeFade >= 3)
            {
                layer.Keyboard.AddSquare(new Coordinate(x + (4 * peakWidth), 0), new Coordinate(x + (5 * peakWidth), maskHeight - 1), 64);
                layer.Keyboard.AddSquare(new Coordinate(x - (5 * peakWidth), 0), new Coordinate(x - (4 * peakWidth), maskHeight - 1), 64);
            }

            if (layer.SwipeSettings.EdgeFade >= 4)
            {
                layer.Keyboard.AddSquare(new Coordinate(x + (5 * peakWidth), 0), new Coordinate(x + (6 * peakWidth), maskHeight - 1), 32);
                layer.Keyboard.AddSquare(new Coordinate(x - (6 * peakWidth), 0), new Coordinate(x - (5 * peakWidth), maskHeight - 1), 32);
            }
            // With mask width 24, peakWidth 1 and the mouse on the right, x 23.5 makes x + 1 pass
            // 24 and gives 192, while any x above 24 gives 255. These levels apply whatever the
            // EdgeFade setting is.
            if (CEE.Options.Settings.MouseSide == "directionRight")
            {
                if (x > maskWidth)
                    layer.Mouse.AddAll(255);
                else if (x + (1 * peakWidth) > maskWidth)
                    layer.Mouse.AddAll(192);
                else if (x + (3 * peakWidth) > maskWidth)
                    layer.Mouse.AddAll(128);
                else if (x + (4 * peakWidth) > maskWidth)
                    layer.Mouse.AddAll(64);
                else if (x + (5 * peakWidth) > maskWidth)
                    layer.Mouse.AddAll(32);
                else
                    layer.Mouse.AddAll(0);
            }
            else
            {
                // Mirrors the right-side checks, measuring x against the left edge at 0.
                if (x < 0)
                    layer.Mouse.AddAll(255);
                else if (x - (1 * peakWidth) < 0)
                    layer.Mouse.AddAll(192);
                else if (x - (3 * peakWidth) < 0)
                    layer.Mouse.AddAll(128);
                else if (x - (4 * peakWidth) < 0)
                    layer.Mouse.AddAll(64);
                else if (x - (5 * peakWidth) < 0)
                    layer.Mouse.AddAll(32);
                else
                    layer.Mouse.AddAll(0);
            }
        }
    }
}
