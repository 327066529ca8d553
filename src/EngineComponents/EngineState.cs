/*
 * Static fields shared process-wide: engine state text, profile to load, SDK-ready flag.
 */
using System.Windows;

namespace CorsairEffectsEngine.EngineComponents
{
    public static class EngineState
    {
        public static string State;
        public static string ProfileToLoad;
        public static bool sdkReady;
    }
}
