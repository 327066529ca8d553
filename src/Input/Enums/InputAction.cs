/*
 * Two values telling whether an input was pressed or released.
 */
namespace CorsairEffectsEngine.Input.Enums
{
    public enum InputAction
    {
        Pressed,
        Released
    }
}
