/*
 * Carries a key's LED identifier and the input action that happened on it, both fixed at
 * construction.
 */
using CorsairEffectsEngine.Input.Enums;

namespace CorsairEffectsEngine.Input.EventArgs
{
    public class OnInputEventArgs : System.EventArgs
    {
        public CorsairLedId LedId { get; }
        public InputAction Action { get; }

        public OnInputEventArgs(CorsairLedId ledId, InputAction action)
        {
            LedId = ledId;
            Action = action;
        }
    }
}
