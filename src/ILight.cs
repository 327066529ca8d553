/*
 * Contract for a light with a settable color and an effect-in-progress flag.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace CorsairEffectsEngine
{
    public interface ILight
    {
        Color LightColor { get; set; }
        bool EffectInProgress { get; set; }
    }
}
