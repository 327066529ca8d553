/*
 * Keeps one reactive pixel per key index in static state shared by every layer, and renders them
 * into a layer's keyboard mask using that layer's solid and fade times.
 */
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.MaskEffects
{
    public static class Reactive
    {
        public static ReactivePixel[] Pixels = new ReactivePixel[144];
        static Reactive()
        {
            for (int i = 0; i < Pixels.Length; i++)
            {
                Pixels[i] = new ReactivePixel();
            }
        }
        public static void Render(ref Layer layer)
        {
            layer.Keyboard.ReactivePixelsToMask(Pixels, layer.ReactiveSettings.SolidTime, layer.ReactiveSettings.FadeTime);
        }
        public static void NewKeyInput(int key)
        {
            // Keys outside 0 to 143 are ignored.
            if (key >= 0 && key < Pixels.Length)
            {
                Pixels[key].SetNew();
            }
        }
    }
}
