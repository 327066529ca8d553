/*
 * Draws CPU load into a layer's keyboard mask at full value. It is drawn either as a bar that
 * fills from one edge in proportion to the current usage, or as a line graph through the stored
 * usage history. The graph walks the history as a ring buffer and joins consecutive points with
 * slopes.
 */
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.MaskEffects
{
    public static class CpuUsage
    {
        private static Coordinate thisCoord;
        private static Coordinate lastCoord;
        /// <summary>
        /// Style and bar direction are matched as strings; an unrecognised style or bar direction
        /// draws nothing.
        /// </summary>
        public static void Render(ref Layer layer)
        {
            double cpuusage = CpuUsageReader.GetUsage();
            switch (layer.CpuUsageSettings.Style)
            {
                case "cpuStyleBar":
                    switch (layer.CpuUsageSettings.BarDirection)
                    {
                        case "directionRight":
                            // Usage scales the far edge: a reading of 0.5 on a width of 24 fills
                            // to x 12.
                            layer.Keyboard.AddSquare(new Coordinate(-1, 0), new Coordinate(cpuusage * layer.Keyboard.Width, layer.Keyboard.Height - 1), 255);
                            break;
                        case "directionLeft":
                            layer.Keyboard.AddSquare(new Coordinate(layer.Keyboard.Width - (cpuusage * layer.Keyboard.Width), 0), new Coordinate(layer.Keyboard.Width, layer.Keyboard.Height - 1), 255);
                            break;
                        case "directionUp":
                            // Up fills from Height minus the scaled usage down to the bottom edge;
                            // down fills from the top edge to the scaled usage.
                            layer.Keyboard.AddSquare(new Coordinate(0, layer.Keyboard.Height - (cpuusage * layer.Keyboard.Height)), new Coordinate(layer.Keyboard.Width, layer.Keyboard.Height), 255);
                            break;
                        case "directionDown":
                            layer.Keyboard.AddSquare(new Coordinate(0, -1), new Coordinate((double)layer.Keyboard.Width, cpuusage * layer.Keyboard.Height), 255);
                            break;
                    }
                    break;
                case "cpuStyleGraph":
                    double[] cpureadings = CpuUsageReader.GetUsageHistory();
                    // Element 0 holds a position in the history, not a reading; readings sit at
                    // indices 1 through arrayLength.
                    int historyItems = (int)cpureadings[0];
                    int thisReading;
                    int arrayLength = cpureadings.Length - 1;
                    // Each graph starts its first segment at the bottom corner on the side of its
                    // oldest reading: right for directionRight, left for directionLeft.
                    lastCoord = new Coordinate(layer.CpuUsageSettings.GraphDirection == "directionLeft" ? 0 : layer.Keyboard.Width, layer.Keyboard.Height);

                    for (int period = 1; period <= arrayLength; period++)
                    {
                        // Wraps within 1 to arrayLength, starting just after the stored position:
                        // with arrayLength 10 and historyItems 3, periods 1 to 10 read indices 4
                        // to 10 and then 1 to 3.
                        thisReading = period + historyItems;
                        if (thisReading > arrayLength) { thisReading -= arrayLength; }
                        switch (layer.CpuUsageSettings.GraphDirection)
                        {
                            case "directionRight":
                                // Each period moves x one Width/arrayLength step away from the
                                // starting edge, so the last point lands on the opposite edge; y
                                // is inverted so higher usage sits nearer the top.
                                thisCoord = new Coordinate(layer.Keyboard.Width - (double)layer.Keyboard.Width / arrayLength * period, layer.Keyboard.Height - (cpureadings[thisReading] * layer.Keyboard.Height));
                                break;
                            case "directionLeft":
                                thisCoord = new Coordinate((double)layer.Keyboard.Width / arrayLength * period, layer.Keyboard.Height - (cpureadings[thisReading] * layer.Keyboard.Height));
                                break;
                        }
                        layer.Keyboard.AddSlope(lastCoord, thisCoord, 255);
                        // Each point becomes the start of the next segment, so the slopes form one
                        // connected line.
                        lastCoord = thisCoord;
                    }
                    break;
            }
        }
    }
}
