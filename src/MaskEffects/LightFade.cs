using System;
using System.Windows.Media;
using CorsairEffectsEngine.ColorEffects;

namespace CorsairEffectsEngine.MaskEffects
{
    /// <summary>
    /// One light that shows its start colour for solidTime, then fades to its end colour over
    /// fadeTime, counted from its creation.
    /// </summary>
    public class LightFade : ILight
    {
        private Color startColor;
        private Color endColor;
        private readonly int solidTime;
        private readonly int fadeTime;
        private DateTime startTime;

        public LightFade(Color start, Color end, int solidTimeMs, int fadeTimeMs)
        {
            startColor = start;
            endColor = end;
            solidTime = solidTimeMs;
            fadeTime = fadeTimeMs;
            startTime = DateTime.Now;
        }

        private double Elapsed
        {
            get { return (DateTime.Now - startTime).TotalMilliseconds; }
        }

        /// <summary>
        /// Setting a colour holds that colour from now on.
        /// </summary>
        public Color LightColor
        {
            get
            {
                double elapsed = Elapsed;
                if (elapsed < solidTime)
                    return startColor;
                if (elapsed < solidTime + fadeTime)
                    return Helpers.BlendColors(startColor, endColor, (elapsed - solidTime) / fadeTime);
                return endColor;
            }
            set
            {
                startColor = value;
                endColor = value;
            }
        }

        /// <summary>
        /// True until both the solid and the fade time have passed; setting false ends the effect.
        /// </summary>
        public bool EffectInProgress
        {
            get { return Elapsed < solidTime + fadeTime; }
            set
            {
                if (!value)
                    startTime = DateTime.MinValue;
            }
        }
    }
}
