using System;
using CorsairEffectsEngine.EngineComponents;
using CorsairEffectsEngine.Input.Enums;
using CorsairEffectsEngine.Input.EventArgs;

namespace CorsairEffectsEngine.Input
{
    /// <summary>
    /// The engine's way in to key input: it starts the reader of the selected keyboard and keeps
    /// the press counts the window's heatmap is drawn from.
    /// </summary>
    public static class InputDeviceExtensions
    {
        /// <summary>
        /// Presses per light, indexed by HardwareLedId value; 256 entries cover every value a
        /// HardwareLedId can take. Only the reader's thread writes them.
        /// </summary>
        public static readonly int[] KeyPressCounts = new int[256];

        public static void ResetKeyPressCounts()
        {
            Array.Clear(KeyPressCounts, 0, KeyPressCounts.Length);
        }

        /// <summary>
        /// The counter is registered before the handler, so a key is already counted when the
        /// engine lights it.
        /// </summary>
        public static void RegisterOnInput(EventHandler<OnInputEventArgs> handler)
        {
            KeyboardInput reader = new KeyboardInput();
            reader.RegisterEventHandler(CountKeyPress);
            reader.RegisterEventHandler(handler);
            reader.Start(SelectedDevices.Keyboard);
        }

        /// <summary>
        /// Maps the key to its light by name, as the engine does for the reactive effect, so the
        /// heatmap and the reactive effect agree on which light a key is.
        /// </summary>
        private static void CountKeyPress(object sender, OnInputEventArgs eventArgs)
        {
            HardwareLedId light;
            if (eventArgs.Action == InputAction.Pressed && Enum.TryParse(eventArgs.LedId.ToString(), out light))
                KeyPressCounts[(int)light]++;
        }
    }
}
