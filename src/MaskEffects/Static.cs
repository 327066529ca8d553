/*
 * Fills the whole mask at full strength 255: one rectangle covering every keyboard cell from (0,
 * 0) to the last column and row, plus all mouse and mousepad lights.
 */
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.MaskEffects
{
    /// <summary>
    /// Renders a solid fill of the keyboard.
    /// </summary>
    public static class Static
    {
        public static void Render(ref Layer layer)
        {
            layer.Keyboard.AddSquare(
                new Coordinate(0, 0),
                new Coordinate(SelectedDevices.Keyboard.Width - 1, SelectedDevices.Keyboard.Height - 1),
                255);
            layer.Mouse.AddAll(255);
            layer.Mousepad.AddAll(255);
        }
    }
}
