using System;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// Where a colour animation stands in its cycle, 0 to 1, advanced by the time elapsed since
    /// the previous step, so the speed does not depend on the frame rate.
    /// </summary>
    public class ColorTimer
    {
        public double ColorAnim;
        private DateTime lastStep = DateTime.Now;

        public void AnimationStep(int cycleMs)
        {
            ColorAnim = Step(ColorAnim, ref lastStep, cycleMs);
        }

        /// <summary>
        /// Moves a position by the elapsed share of the cycle and wraps it back into 0..1; a cycle
        /// of 0 ms or less holds the position.
        /// </summary>
        internal static double Step(double position, ref DateTime lastStep, int cycleMs)
        {
            DateTime now = DateTime.Now;
            if (cycleMs > 0)
                position = (position + (now - lastStep).TotalMilliseconds / cycleMs) % 1.0;
            lastStep = now;
            return position;
        }
    }

    /// <summary>
    /// The mask animation's position in its cycle, 0 to 1. The swipe keeps the previous position
    /// to see the wrap, and the direction of the current pass (the first pass goes right).
    /// </summary>
    public class MaskTimer
    {
        public double MaskAnim;
        public double PreviousAnim;
        public bool TravelRight = true;
        private DateTime lastStep = DateTime.Now;

        public void AnimationStep(int cycleMs)
        {
            MaskAnim = ColorTimer.Step(MaskAnim, ref lastStep, cycleMs);
        }
    }
}
