namespace CorsairEffectsEngine.ColorEffects
{
    /// <summary>
    ///     Renders a solid color across the whole keyboard.
    /// </summary>
    public static class Solid
    {
        /// <summary>
        /// Paints one colour on keyboard, mouse and mousepad alike.
        /// </summary>
        public static void Render(ref EngineComponents.Layer layer)
        {
            Helpers.ColorWholeKeyboard(ref layer, layer.Colors.Solid.Color);
            layer.Mouse.ColorAll(layer.Colors.Solid.Color);
            layer.Mousepad.ColorAll(layer.Colors.Solid.Color);
        }
    }
}
