/*
 * Delegate signatures for profile label, unsaved-changes, data context, frame-count, logging and
 * keyboard preview callbacks.
 */
using System.Windows;

namespace CorsairEffectsEngine
{
    public delegate void UpdateCurrentProfileLabelDelegate(string currentProfile);

    public delegate void UpdateUnsavedChangesVisibilityDelegate(Visibility vis);

    public delegate void UpdateDataContextDelegate();

    /// <summary>
    /// Takes two separate counts: frames rendered and frames sent.
    /// </summary>
    public delegate void UpdateFramesPerSecondDelegate(int rendered, int sent);

    public delegate void LogDelegate(int messageType, string messageText);

    public delegate void KeyboardPreviewDelegate();
}
