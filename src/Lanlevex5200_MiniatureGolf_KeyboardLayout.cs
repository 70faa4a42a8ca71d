/// <summary>
/// Configures Lanlevex5200 Miniature Golf with eleven keypad buttons and no joystick source. Nine
/// keys set putt strength and two rotate, all of control type.
/// </summary>
public class Lanlevex5200_MiniatureGolf_KeyboardLayout : UI_GameControlsLayout
{
    public Lanlevex5200_MiniatureGolf_KeyboardLayout()
    {
        // Strengths 1 to 9 map to 128, 256, 512, 2048, 4096, 8192, 32768, 65536 and 131072, the
        // same nine values Missile Command gives digits 1 to 9, skipping 1024 and 16384. Strengths
        // 1 and 2 double as the 1- and 2-player starts and are the only half-key icons. No entry
        // uses 1024, the start value in the other 5200 layouts. Rotation takes 524288 for
        // counterclockwise and 2097152 for clockwise.
        inputSources = new InputSource[11]
        {
            new DigitalButtonInputSource(128, "put strength 1/1-player start", "5200_Half_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "put strength 2/2-player start", "5200_Half_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "put strength 3", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2048, "put strength 4", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(4096, "put strength 5", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(8192, "put strength 6", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32768, "put strength 7", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(65536, "put strength 8", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(131072, "put strength 9", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "counterclockwise", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "clockwise", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
        };
    }
}
