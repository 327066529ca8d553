using System.Windows.Media;

namespace CorsairEffectsEngine.EngineComponents
{
    /// <summary>
    /// One light's colour in a frame sent to a device. Frames are arrays of these: the keyboard's
    /// is indexed by HardwareLedId, the mouse's and the mousepad's by light number.
    /// </summary>
    public class KeyData
    {
        public Color KeyColor;
    }
}
