/*
 * Dispatches a layer to one color renderer chosen by the string in layer.Colors.SelectedEffect. A
 * value matching none of the cases renders nothing, so the layer's canvases keep whatever they
 * held before. Layers whose ID is the random-lights effect get no color pass at all, since that
 * mask effect writes its own light colors.
 */
namespace CorsairEffectsEngine.ColorEffects
{
    public static class Effect
    {
        public static void Render(ref EngineComponents.Layer layer)
        {
            // Checked before the switch, so this layer is skipped whatever SelectedEffect holds.
            if (layer.ID == "effectRandomLights")
                return;

            switch (layer.Colors.SelectedEffect)
            {
                case "effectColorSolid":
                    ColorEffects.Solid.Render(ref layer);
                    break;
                case "effectColorBreathe":
                    ColorEffects.Breathe.Render(ref layer);
                    break;
                case "effectColorSpectrumCycle":
                    ColorEffects.SpectrumCycle.Render(ref layer);
                    break;
                case "effectColorGradient":
                    ColorEffects.Gradient.Render(ref layer);
                    break;
                case "effectColorRainbow":
                    ColorEffects.Rainbow.Render(ref layer);
                    break;
                case "effectColorDefinedRows":
                    ColorEffects.DefinedRows.Render(ref layer);
                    break;
                case "effectColorCPUUsage":
                    ColorEffects.CpuUsage.Render(ref layer);
                    break;
                case "effectColorGPUUsage":
                    ColorEffects.GpuUsage.Render(ref layer);
                    break;
                case "effectColorWindowsAccent":
                    ColorEffects.WindowsAccent.Render(ref layer);
                    break;
            }
        }
    }
}
