/*
 * Rebuilds a layer's mask each frame: it clears the keyboard mask, then hands the layer to the
 * mask renderer named by layer.ID. Static and FillAll share one renderer, and an unmatched ID
 * leaves the keyboard mask empty. Only the keyboard mask is cleared here; mouse and mousepad are
 * left to each renderer.
 */
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.MaskEffects
{
    public static class Effect
    {
        public static void Render(ref Layer layer)
        {
            layer.Keyboard.ClearMask();

            switch (layer.ID)
            {
                case "effectMaskStatic":
                case "effectMaskFillAll":
                    MaskEffects.Static.Render(ref layer);
                    break;
                case "effectMaskSpectro":
                    MaskEffects.Spectrograph.Render(ref layer);
                    break;
                case "effectRandomLights":
                    MaskEffects.RandomLights.Render(ref layer);
                    break;
                case "effectMaskSwipe":
                    MaskEffects.Swipe.Render(ref layer);
                    break;
                case "effectMaskCpuUsage":
                    MaskEffects.CpuUsage.Render(ref layer);
                    break;
                case "effectMaskReactive":
                    MaskEffects.Reactive.Render(ref layer);
                    break;
            }
        }
    }
}
