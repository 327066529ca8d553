/*
 * Contract for input sources that let callers attach and detach handlers receiving
 * OnInputEventArgs.
 */
using System;
using CorsairEffectsEngine.Input.EventArgs;

namespace CorsairEffectsEngine.Input
{
    interface IDeviceInput
    {
        void RegisterEventHandler(EventHandler<OnInputEventArgs> eventHandler);

        void UnregisterEventHandler(EventHandler<OnInputEventArgs> eventHandler);
    }
}
