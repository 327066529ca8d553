/*
 * Cycles every device through a timed breathe loop: hold Color1, fade to Color2, hold Color2, fade
 * back, then restart. The phase and its start time live in static fields, so progress carries
 * across Render calls and is shared by every layer that uses this effect. Each call reads the
 * three millisecond durations from the layer and measures elapsed time from the stored start. It
 * then picks this frame's color for the current phase, possibly advances the phase, and paints
 * keyboard, mouse and mousepad with that one color.
 */
using System;
using System.Windows.Media;

namespace CorsairEffectsEngine.ColorEffects
{
    /// <summary>
    ///     Renders a breathing effect that gradually fades two defined colors into each other
    /// </summary>
    public static class Breathe
    {
        /// <summary>
        /// Phase index from 0 to 4; case 0 restarts the loop and case 4 hands back to it.
        /// </summary>
        private static int BreatheStep;
        /// <summary>
        /// Set only in phase 0; every later phase boundary is a cumulative millisecond offset from
        /// this instant.
        /// </summary>
        private static DateTime BreatheStartTime;

        public static void Render(ref EngineComponents.Layer layer)
        {
            int Color1Time = layer.Colors.Breathe.Color1Time;
            int TransitionTime = layer.Colors.Breathe.TransitionTime;
            int Color2Time = layer.Colors.Breathe.Color2Time;

            double from3;
            double from2;
            double from1;
            double from0;

            byte to3 = 0;
            byte to2 = 0;
            byte to1 = 0;
            byte to0 = 0;

            Color color = new Color();
            Color CALCColor1;
            Color CALCColor2;

            double percent;

            // Computed before the switch, so in phase 0 it still measures from the old start time,
            // but that phase does not read it.
            TimeSpan BreatheDuration = DateTime.Now - BreatheStartTime;

            switch (BreatheStep)
            {
                case 0: // reset
                    BreatheStartTime = DateTime.Now;
                    color = layer.Colors.Breathe.Color1;
                    BreatheStep = 1;
                    break;
                case 1: // First Color
                    color = layer.Colors.Breathe.Color1;
                    // The phase changes after this frame's color is chosen, so the fade starts on
                    // the next call.
                    if (BreatheDuration.TotalMilliseconds >= Color1Time)
                        BreatheStep = 2;
                    break;
                case 2: // fade to Color2
                    CALCColor1 = layer.Colors.Breathe.Color1;
                    CALCColor2 = layer.Colors.Breathe.Color2;
                    from3 = CALCColor1.A;
                    from2 = CALCColor1.R;
                    from1 = CALCColor1.G;
                    from0 = CALCColor1.B;
                    double to3from = CALCColor2.A;
                    double to2from = CALCColor2.R;
                    double to1from = CALCColor2.G;
                    double to0from = CALCColor2.B;

                    if (BreatheDuration.TotalMilliseconds < (Color1Time + TransitionTime))
                    {
                        // percent runs from 1 at elapsed = Color1Time down to 0 at the end of the
                        // transition, so the blend moves from Color1 to Color2; e.g. Color1Time
                        // 1000 and TransitionTime 500 at 1250 ms give percent 0.5, the midpoint.
                        // With TransitionTime 0 this branch is never entered, so the division is
                        // not reached.
                        percent = Math.Abs(BreatheDuration.TotalMilliseconds - (Color1Time + TransitionTime)) / ((Color1Time + TransitionTime) - Color1Time);
                        to3 = (byte)(to3from - (to3from - from3) * percent);
                        to2 = (byte)(to2from - (to2from - from2) * percent);
                        to1 = (byte)(to1from - (to1from - from1) * percent);
                        to0 = (byte)(to0from - (to0from - from0) * percent);
                        color = Color.FromArgb(to3, to2, to1, to0);
                    }
                    else
                    {
                        color = layer.Colors.Breathe.Color2;
                        BreatheStep = 3;
                    }
                    break;

                case 3: // Second color
                    color = layer.Colors.Breathe.Color2;
                    if (BreatheDuration.TotalMilliseconds >= (Color1Time + TransitionTime + Color2Time))
                        BreatheStep = 4;

                    break;

                case 4: // Fade to color1
                    // Roles swap here: the fade starts at Color2 and ends at Color1, and the 0 to
                    // 3 suffixes now hold A, R, G, B in that order, matching the FromArgb call
                    // below.
                    CALCColor1 = layer.Colors.Breathe.Color2;
                    CALCColor2 = layer.Colors.Breathe.Color1;
                    from0 = CALCColor1.A;
                    from1 = CALCColor1.R;
                    from2 = CALCColor1.G;
                    from3 = CALCColor1.B;
                    double to0from2 = CALCColor2.A;
                    double to1from2 = CALCColor2.R;
                    double to2from2 = CALCColor2.G;
                    double to3from2 = CALCColor2.B;

                    if (BreatheDuration.TotalMilliseconds < (Color1Time + (TransitionTime * 2) + Color2Time))
                    {
                        // Same linear scheme as phase 2: percent is 1 when Color2's hold ends and
                        // 0 after a second TransitionTime.
                        percent = Math.Abs(BreatheDuration.TotalMilliseconds - (Color1Time + (TransitionTime * 2) + Color2Time)) / ((Color1Time + (TransitionTime * 2) + Color2Time) - (Color1Time + (TransitionTime) + Color2Time));
                        to0 = (byte)(to0from2 - (to0from2 - from0) * percent);
                        to1 = (byte)(to1from2 - (to1from2 - from1) * percent);
                        to2 = (byte)(to2from2 - (to2from2 - from2) * percent);
                        to3 = (byte)(to3from2 - (to3from2 - from3) * percent);

                        color = Color.FromArgb(to0, to1, to2, to3);
                    }
                    else
                    {
                        color = layer.Colors.Breathe.Color1;
                        // Back to phase 0, so the next call re-anchors the start time and the
                        // cycle repeats from Color1.
                        BreatheStep = 0;
                    }
                    break;
            }

            Helpers.ColorWholeKeyboard(ref layer, color);
            layer.Mouse.ColorAll(color);
            layer.Mousepad.ColorAll(color);
        }
    }
}
