// A stand-in for the vendor SDK wrapper, written for this project: no host program is reached and
// no device output is made; the keyboard only holds the colours it is given.
namespace CUE.NET.Devices.Generic.Enums
{
    /// <summary>
    /// The keyboard lights the SDK knows, by key name, listed row by row from the top. Names that
    /// share a light elsewhere (Logo and Key_Profile, RightGui and Fn, Lang2 and International5)
    /// are separate lights here, since a model has only one of each pair.
    /// </summary>
    public enum CorsairLedId
    {
        MR, M1, M2, M3, Brightness, WinLock, Mute, Stop, ScanPreviousTrack, PlayPause, ScanNextTrack,
        LedProgramming, Logo, Key_Profile,

        G1, G2, G3, G4, G5, G6, G7, G8, G9, G10, G11, G12, G13, G14, G15, G16, G17, G18,

        Escape, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, PrintScreen, ScrollLock, PauseBreak,

        GraveAccentAndTilde, D1, D2, D3, D4, D5, D6, D7, D8, D9, D0, MinusAndUnderscore, EqualsAndPlus,
        International3, Backspace, Insert, Home, PageUp, NumLock, KeypadSlash, KeypadAsterisk, KeypadMinus,

        Tab, Q, W, E, R, T, Y, U, I, O, P, BracketLeft, BracketRight, Backslash, Delete, End, PageDown,
        Keypad7, Keypad8, Keypad9, KeypadPlus,

        CapsLock, A, S, D, F, G, H, J, K, L, SemicolonAndColon, ApostropheAndDoubleQuote, NonUsTilde, Enter,
        Keypad4, Keypad5, Keypad6,

        LeftShift, NonUsBackslash, Z, X, C, V, B, N, M, CommaAndLessThan, PeriodAndBiggerThan,
        SlashAndQuestionMark, RightShift, UpArrow, Keypad1, Keypad2, Keypad3, KeypadEnter,

        LeftCtrl, LeftGui, LeftAlt, International5, Space, Lang2, RightAlt, RightGui, Fn, Application, RightCtrl,
        LeftArrow, DownArrow, RightArrow, Keypad0, KeypadPeriodAndDelete
    }
}
