/// <summary>
/// Order sets the numeric values.
/// </summary>
public enum AnalogMovementFunctionality{
        AnalogMovementRelative, // Super Breakout
        AnalogMovementAbsolute, // primary functionality
        LANLEVEX_5200_DPAD_KEYPAD,// Some 5200 games use the dpad as a keypad
        LANLEVEX_5200_DPAD_JOYSTICK
    }
