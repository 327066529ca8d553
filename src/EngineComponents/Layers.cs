/*
 * Holds the static list of layers that the engine renders every frame, and copies a layer's
 * settings into a new Layer. The engine uses CopyLayer on the UI thread to rebuild the whole list
 * when the keyboard model changes.
 */
using System.Collections.ObjectModel;
using CorsairEffectsEngine;

namespace CorsairEffectsEngine.EngineComponents
{
    public static class Layers
    {
        /// <summary>
        /// Rendered in order each frame, with index 0 blended on top by CombineLayers. The
        /// reference is replaced when the keyboard model changes, and GenerateFrame reads the field
        /// afresh each time.
        /// </summary>
        public static ObservableCollection<Layer> Collection = new ObservableCollection<Layer>();

        /// <summary>
        /// A new layer for the selected keyboard with copies of every settings object of source.
        /// </summary>
        public static Layer CopyLayer(Layer source)
        {
            // Only ID, Name and these eight settings objects carry over, each taken from its own
            // ShallowCopy.
            return new Layer(source.ID, source.Name)
            {
                Colors = source.Colors.ShallowCopy(),
                SpectroSettings = source.SpectroSettings.ShallowCopy(),
                RandomLightsSettings = source.RandomLightsSettings.ShallowCopy(),
                SwipeSettings = source.SwipeSettings.ShallowCopy(),
                CpuUsageSettings = source.CpuUsageSettings.ShallowCopy(),
                ReactiveSettings = source.ReactiveSettings.ShallowCopy(),
                StaticLightsSettings = source.StaticLightsSettings.ShallowCopy(),
                SelectedKeySettings = source.SelectedKeySettings.ShallowCopy()
            };
        }
    }
}
