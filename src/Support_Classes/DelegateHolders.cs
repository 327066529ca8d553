using System.Windows;
using CorsairEffectsEngine.EngineComponents;

namespace CorsairEffectsEngine.Support_Classes
{
    /// <summary>
    /// Each holder keeps the delegate that the main window sets; callers on any thread invoke it
    /// through the static method, and the window marshals the work to its own thread. Nothing
    /// happens while no window has set a delegate.
    /// </summary>
    public static class UpdateCurrentProfileLabel
    {
        public static UpdateCurrentProfileLabelDelegate Delegate;

        public static void UpdateLabel(string currentProfile)
        {
            Delegate?.Invoke(currentProfile);
        }
    }

    public static class UpdateUnsavedChangesVisibility
    {
        public static UpdateUnsavedChangesVisibilityDelegate Delegate;

        public static void Update(Visibility vis)
        {
            Delegate?.Invoke(vis);
        }
    }

    /// <summary>
    /// Refreshes the layer list and the keyboard view after Layers.Collection was replaced (a
    /// profile loaded, another keyboard chosen) or a layer renamed.
    /// </summary>
    public static class UpdateDataContext
    {
        public static UpdateDataContextDelegate Delegate;

        public static void Update()
        {
            Delegate?.Invoke();
        }
    }

    public static class UpdateFramesPerSecond
    {
        public static UpdateFramesPerSecondDelegate Delegate;

        public static void UpdateFps(int rendered, int sent)
        {
            Delegate?.Invoke(rendered, sent);
        }
    }

    /// <summary>
    /// Keeps the last keyboard frame sent to the device, indexed by HardwareLedId, for the live
    /// preview of the keyboard view.
    /// </summary>
    public static class KeyboardPreview
    {
        public static KeyboardPreviewDelegate Delegate;
        public static KeyData[] LastFrame;

        public static void Update(KeyData[] keys)
        {
            LastFrame = keys;
            Delegate?.Invoke();
        }
    }
}
