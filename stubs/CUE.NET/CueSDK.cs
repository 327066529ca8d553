// A stand-in for the vendor SDK wrapper, written for this project: no host program is reached and
// no device output is made; the keyboard only holds the colours it is given.
using CUE.NET.Devices.Generic;

namespace CUE.NET
{
    /// <summary>
    /// Entry point of the SDK. Initialize has to run before KeyboardSDK is set.
    /// </summary>
    public static class CueSDK
    {
        /// <summary>
        /// The keyboard the SDK controls; null until Initialize.
        /// </summary>
        public static CorsairKeyboard KeyboardSDK { get; private set; }

        /// <summary>
        /// A second call keeps the keyboard of the first, so colours already set survive a
        /// re-initialisation of SDK mode.
        /// </summary>
        public static void Initialize()
        {
            if (KeyboardSDK == null)
                KeyboardSDK = new CorsairKeyboard();
        }
    }
}
