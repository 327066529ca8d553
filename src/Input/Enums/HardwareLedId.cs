namespace CorsairEffectsEngine.Input.Enums
{
    /// <summary>
    /// Values are fixed LED positions, not a dense range. These values inside the range have no
    /// member: 45, 65, 77, 130, 138, 142, 163–189 and 193–254. Casting one of them gives an unnamed
    /// value. Escape is 0, so a default or unset HardwareLedId reads as Escape, not Invalid.
    /// Invalid at 255 is the largest value, so every id fits in a byte. Lang2 and International5
    /// share 41, RightGui and Fn share 101, and LedProgramming, Logo and Key_Profile share 125.
    /// Such aliases compare equal and cannot both be case labels in one switch.
    /// </summary>
    public enum HardwareLedId
    {
        /// <summary>
        /// Key position: Esc
        /// </summary>
        Escape = 0,
        /// <summary>
        /// Key position: `~
        /// </summary>
        GraveAccentAndTilde = 1,
        /// <summary>
        /// Key position: Tab
        /// </summary>
        Tab = 2,
        /// <summary>
        /// Key position: Caps Lock
        /// </summary>
        CapsLock = 3,
        /// <summary>
        /// Key position: Left Shift
        /// </summary>
        LeftShift = 4,
        /// <summary>
        /// Key position: Left Ctrl
        /// </summary>
        LeftCtrl = 5,
        /// <summary>
        /// Key position: F12
        /// </summary>
        F12 = 6,
        /// <summary>
        /// Key position: =+
        /// </summary>
        EqualsAndPlus = 7,
        /// <summary>
        /// Key position: On the right of F12. (International keyboards only)
        /// </summary>
        WinLock = 8,
        /// <summary>
        /// Key position: Keypad 7
        /// </summary>
        Keypad7 = 9,
        /// <summary>
        /// Key position: G1, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G1 = 10,
        /// <summary>
        /// Key position: On the left of G1, if your keyboard is M-key enabled.
        /// </summary>
        MR = 11,
        /// <summary>
        /// Key position: F1
        /// </summary>
        F1 = 12,
        /// <summary>
        /// Key position: 1!
        /// </summary>
        D1 = 13,
        /// <summary>
        /// Key position: Q
        /// </summary>
        Q = 14,
        /// <summary>
        /// Key position: A
        /// </summary>
        A = 15,
        /// <summary>
        /// Key position: On the right of Left Shift. (International keyboards only)
        /// </summary>
        NonUsBackslash = 16,
        /// <summary>
        /// Key position: Left Windows Logo (Left Gui)
        /// </summary>
        LeftGui = 17,
        /// <summary>
        /// Key position: Print Screen
        /// </summary>
        PrintScreen = 18,
        /// <summary>
        /// Key position: On the left of Right Shift. (International keyboards only)
        /// </summary>
        International3 = 19,
        /// <summary>
        /// Key position: Mute
        /// </summary>
        Mute = 20,
        /// <summary>
        /// Key position: Keypad 8
        /// </summary>
        Keypad8 = 21,
        /// <summary>
        /// Key position: G2, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G2 = 22,
        /// <summary>
        /// Key position: On the left of G4, if your keyboard is M-key enabled.
        /// </summary>
        M1 = 23,
        /// <summary>
        /// Key position: F2
        /// </summary>
        F2 = 24,
        /// <summary>
        /// Key position: 2@
        /// </summary>
        D2 = 25,
        /// <summary>
        /// Key position: W
        /// </summary>
        W = 26,
        /// <summary>
        /// Key position: S
        /// </summary>
        S = 27,
        /// <summary>
        /// Key position: Z
        /// </summary>
        Z = 28,
        /// <summary>
        /// Key position: Left Alt
        /// </summary>
        LeftAlt = 29,
        /// <summary>
        /// Key position: Scroll Lock
        /// </summary>
        ScrollLock = 30,
        /// <summary>
        /// Key position: Backspace
        /// </summary>
        Backspace = 31,
        /// <summary>
        /// Key position: Stop
        /// </summary>
        Stop = 32,
        /// <summary>
        /// Key position: Keypad 9
        /// </summary>
        Keypad9 = 33,
        /// <summary>
        /// Key position: G3, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G3 = 34,
        /// <summary>
        /// Key position: On the left of G7, if your keyboard is M-key enabled.
        /// </summary>
        M2 = 35,
        /// <summary>
        /// Key position: F3
        /// </summary>
        F3 = 36,
        /// <summary>
        /// Key position: 3#
        /// </summary>
        D3 = 37,
        /// <summary>
        /// Key position: E
        /// </summary>
        E = 38,
        /// <summary>
        /// Key position: D
        /// </summary>
        D = 39,
        /// <summary>
        /// Key position: X
        /// </summary>
        X = 40,

        /// <summary>
        /// Key position: On the right of the space bar. (Korean keyboards only)
        /// </summary>
        Lang2 = 41,
        /// <summary>
        /// Key position: On the left of space bar. (Japanese keyboards only)
        /// </summary>
        International5 = 41,

        /// <summary>
        /// Key position: Pause/Break
        /// </summary>
        PauseBreak = 42,
        /// <summary>
        /// Key position: Delete
        /// </summary>
        Delete = 43,

        /// <summary>
        /// The media keys are twelve apart: Mute 20, Stop 32, ScanPreviousTrack 44, PlayPause 56,
        /// ScanNextTrack 68.
        /// </summary>
        ScanPreviousTrack = 44,
        /// <summary>
        /// Key position: G4, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G4 = 46,
        /// <summary>
        /// Key position: On the left of G10, if your keyboard is M-key enabled.
        /// </summary>
        M3 = 47,
        /// <summary>
        /// Key position: F4
        /// </summary>
        F4 = 48,
        /// <summary>
        /// Key position: 4$
        /// </summary>
        D4 = 49,
        /// <summary>
        /// Key position: R
        /// </summary>
        R = 50,
        /// <summary>
        /// Key position: F
        /// </summary>
        F = 51,
        /// <summary>
        /// Key position: C
        /// </summary>
        C = 52,
        /// <summary>
        /// Key position: Space
        /// </summary>
        Space = 53,
        /// <summary>
        /// Key position: Insert
        /// </summary>
        Insert = 54,
        /// <summary>
        /// Key position: End
        /// </summary>
        End = 55,

        /// <summary>
        /// This media key sits at 56, between ScanPreviousTrack at 44 and ScanNextTrack at 68.
        /// </summary>
        PlayPause = 56,

        /// <summary>
        /// Key position: Keypad 4
        /// </summary>
        Keypad4 = 57,
        /// <summary>
        /// Key position: G5, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G5 = 58,

        /// <summary>
        /// G11 to G18 continue the M-key run in steps of 12: MR 11, M1 23, M2 35, M3 47, then G11
        /// 59 up to G18 143. Sorting G-keys by value interleaves them with G1 to G10: G5 58, G11
        /// 59, G6 70, G12 71.
        /// </summary>
        G11 = 59,

        /// <summary>
        /// Key position: F5
        /// </summary>
        F5 = 60,
        /// <summary>
        /// Key position: 5%
        /// </summary>
        D5 = 61,
        /// <summary>
        /// Key position: T
        /// </summary>
        T = 62,
        /// <summary>
        /// Key position: G
        /// </summary>
        G = 63,
        /// <summary>
        /// Key position: V
        /// </summary>
        V = 64,

        /// <summary>
        /// Key position: Home
        /// </summary>
        Home = 66,
        /// <summary>
        /// Key position: Page Down
        /// </summary>
        PageDown = 67,

        ScanNextTrack = 68,
        /// <summary>
        /// Key position: Keypad 5
        /// </summary>
        Keypad5 = 69,
        /// <summary>
        /// Key position: G6, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G6 = 70,

        G12 = 71,

        /// <summary>
        /// Key position: F6
        /// </summary>
        F6 = 72,
        /// <summary>
        /// Key position: 6^
        /// </summary>
        D6 = 73,
        /// <summary>
        /// Key position: Y
        /// </summary>
        Y = 74,
        /// <summary>
        /// Key position: H
        /// </summary>
        H = 75,
        /// <summary>
        /// Key position: B
        /// </summary>
        B = 76,

        /// <summary>
        /// Key position: Page Up
        /// </summary>
        PageUp = 78,
        /// <summary>
        /// Key position: Right Shift
        /// </summary>
        RightShift = 79,
        /// <summary>
        /// Key position: Num Lock
        /// </summary>
        NumLock = 80,
        /// <summary>
        /// Key position: Keypad 6
        /// </summary>
        Keypad6 = 81,
        /// <summary>
        /// Key position: G7, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G7 = 82,

        G13 = 83,

        /// <summary>
        /// Key position: F7
        /// </summary>
        F7 = 84,
        /// <summary>
        /// Key position: 7&
        /// </summary>
        D7 = 85,
        /// <summary>
        /// Key position: U
        /// </summary>
        U = 86,
        /// <summary>
        /// Key position: J
        /// </summary>
        J = 87,
        /// <summary>
        /// Key position: N
        /// </summary>
        N = 88,

        RightAlt = 89,

        /// <summary>
        /// Key position: ]}
        /// </summary>
        BracketRight = 90,
        /// <summary>
        /// Key position: Right Ctrl
        /// </summary>
        RightCtrl = 91,
        /// <summary>
        /// Key position: Keypad /
        /// </summary>
        KeypadSlash = 92,
        /// <summary>
        /// Key position: Keypad 1
        /// </summary>
        Keypad1 = 93,
        /// <summary>
        /// Key position: G8, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G8 = 94,

        G14 = 95,

        /// <summary>
        /// Key position: F8
        /// </summary>
        F8 = 96,
        /// <summary>
        /// Key position: 8*
        /// </summary>
        D8 = 97,
        /// <summary>
        /// Key position: I
        /// </summary>
        I = 98,
        /// <summary>
        /// Key position: K
        /// </summary>
        K = 99,
        /// <summary>
        /// Key position: M
        /// </summary>
        M = 100,
        /// <summary>
        /// Key position: Right Windows Logo
        /// </summary>
        RightGui = 101,
        /// <summary>
        /// Fn is a second name for 101, shared with RightGui. The two compare equal, Enum.GetValues
        /// lists 101 twice, and ToString of 101 may give either name.
        /// </summary>
        Fn = 101,

        Backslash = 102,

        /// <summary>
        /// Key position: Up arrow
        /// </summary>
        UpArrow = 103,
        /// <summary>
        /// Key position: Keypad *
        /// </summary>
        KeypadAsterisk = 104,
        /// <summary>
        /// Key position: Keypad 2
        /// </summary>
        Keypad2 = 105,
        /// <summary>
        /// Key position: G9, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G9 = 106,

        G15 = 107,

        /// <summary>
        /// Key position: F9
        /// </summary>
        F9 = 108,
        /// <summary>
        /// Key position: 9(
        /// </summary>
        D9 = 109,
        /// <summary>
        /// Key position: O
        /// </summary>
        O = 110,
        /// <summary>
        /// Key position: L
        /// </summary>
        L = 111,
        /// <summary>
        /// Key position: ,<
        /// </summary>
        CommaAndLessThan = 112,
        /// <summary>
        /// Key position: Application
        /// </summary>
        Application = 113,
        /// <summary>
        /// Key position: `~. (International keyboards only)
        /// </summary>
        NonUsTilde = 114,

        /// <summary>
        /// Key position: Left arrow.
        /// </summary>
        LeftArrow = 115,
        /// <summary>
        /// Key position: Keypad -
        /// </summary>
        KeypadMinus = 116,
        /// <summary>
        /// Key position: Keypad 3
        /// </summary>
        Keypad3 = 117,
        /// <summary>
        /// Key position: G10, G-keys have a custom lighting mode and must be controlled differently than ordinary keys.
        /// </summary>
        G10 = 118,

        G16 = 119,

        /// <summary>
        /// Key position: F10
        /// </summary>
        F10 = 120,
        /// <summary>
        /// Key position: 0)
        /// </summary>
        D0 = 121,
        /// <summary>
        /// Key position: P
        /// </summary>
        P = 122,
        /// <summary>
        /// Key position: ;:
        /// </summary>
        SemicolonAndColon = 123,
        /// <summary>
        /// Key position: .>
        /// </summary>
        PeriodAndBiggerThan = 124,
        /// <summary>
        /// Key position: Right Windows Logo, on keyboards that lack a RGB indicator.
        /// </summary>
        LedProgramming = 125,
        /// <summary>
        /// Key position: Special position. Logo key (and profile key) location.
        /// </summary>
        Logo = 125,
        /// <summary>
        /// Key_Profile is a third name for 125, after LedProgramming and Logo. ToString or
        /// Enum.GetName may return any of the three, so compare values, not name strings.
        /// </summary>
        Key_Profile = 125,
        /// <summary>
        /// Key position: Enter
        /// </summary>
        Enter = 126,

        DownArrow = 127,
        KeypadPlus = 128,

        Keypad0 = 129,
        G17 = 131,
        /// <summary>
        /// F1 to F11 run 12, 24 up to 132, twelve apart. F12 is 6, outside that run.
        /// </summary>
        F11 = 132,
        /// <summary>
        /// The number row also steps by 12: D1 13, D2 25 up to D9 109, D0 121, then
        /// MinusAndUnderscore 133. EqualsAndPlus breaks the run at 7.
        /// </summary>
        MinusAndUnderscore = 133,
        /// <summary>
        /// Letter rows step by 12 per key. One row runs Q 14, W 26 up to P 122, then BracketLeft
        /// 134. The next runs A 15 up to L 111, SemicolonAndColon 123, then
        /// ApostropheAndDoubleQuote 135. The bottom one runs Z 28 up to PeriodAndBiggerThan 124,
        /// then SlashAndQuestionMark 136.
        /// </summary>
        BracketLeft = 134,
        ApostropheAndDoubleQuote = 135,
        SlashAndQuestionMark = 136,
        Brightness = 137,
        /// <summary>
        /// The arrows are twelve apart: UpArrow 103, LeftArrow 115, DownArrow 127, RightArrow 139.
        /// The value 138 has no member.
        /// </summary>
        RightArrow = 139,
        /// <summary>
        /// Keypad ids step by 12 as well. One run is NumLock 80, KeypadSlash 92, KeypadAsterisk
        /// 104, KeypadMinus 116, KeypadPlus 128, KeypadEnter 140. Another is Keypad1 93, Keypad2
        /// 105, Keypad3 117, Keypad0 129, KeypadPeriodAndDelete 141.
        /// </summary>
        KeypadEnter = 140,
        KeypadPeriodAndDelete = 141,
        G18 = 143,
        /// <summary>
        /// Zone numbers do not follow value order. Values 144 to 157 hold zones 1–3, 6–14, 18 and
        /// 19, then 158 is zone 4, 159 zone 15, 160 zone 5, 161 zone 17 and 162 zone 16. Iterating
        /// 144 to 162 therefore does not visit zones 1 to 19 in turn, so map zones by name.
        /// </summary>
        Led_TopZone1 = 144,
        Led_TopZone2 = 145,
        Led_TopZone3 = 146,
        Led_TopZone6 = 147,
        Led_TopZone7 = 148,
        Led_TopZone8 = 149,
        Led_TopZone9 = 150,
        Led_TopZone10 = 151,
        Led_TopZone11 = 152,
        Led_TopZone12 = 153,
        Led_TopZone13 = 154,
        Led_TopZone14 = 155,
        Led_TopZone18 = 156,
        Led_TopZone19 = 157,
        Led_TopZone4 = 158,
        Led_TopZone15 = 159,
        Led_TopZone5 = 160,
        Led_TopZone17 = 161,
        Led_TopZone16 = 162,

        /// <summary>
        /// Key position: On the right of Left Ctrl. (International keyboards only)  
        /// </summary>
        International1 = 190,

        /// <summary>
        /// Key position: On the right of Right Ctrl. (International keyboards only)
        /// </summary>
        International2 = 191,

        /// <summary>
        /// Key position: On the right of Japanese keyboard's space bar. (Japanese keyboards only)
        /// </summary>
        International4 = 192,


        /// <summary>
        /// Key is not associated with a known position on the keyboard.
        /// </summary>
        Invalid = 255
    }
}
