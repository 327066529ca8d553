using System.Collections.ObjectModel;
using CorsairEffectsEngine;

namespace CorsairEffectsEngine.EngineComponents
{
    public static class Layers
    {
        /// <summary>
        /// A single shared collection read by the render loop and edited elsewhere; index 0 is the
        /// topmost layer when layers are combined.
        /// </summary>
        public static ObservableCollection<Layer> Collection = new ObservableCollection<Layer>();
    }
}
