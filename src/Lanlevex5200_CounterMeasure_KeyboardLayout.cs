/// <summary>
/// Lays out the Lanlevex5200 Countermeasure controls. There is a joystick source, two paddle-button
/// actions and start, then six keypad keys for letters, player count, autotank and game select.
/// </summary>
public class Lanlevex5200_CounterMeasure_KeyboardLayout : UI_GameControlsLayout
{
    public Lanlevex5200_CounterMeasure_KeyboardLayout()
    {
        // FIRE takes 64 and "turn gun" takes 32, so here 32 is not fire as it is in the other 5200
        // layouts. "autotank" is the only entry with the half-key icon. Keypad values run 128,
        // 256, 512, then jump to 524288, 1048576 and 2097152 (bits 19 to 21). The size 10 counts
        // the joystick plus nine buttons.
        inputSources = new InputSource[10]
        {
            new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

            new DigitalButtonInputSource(64, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32, "turn gun", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1024, "start_caps", "5200_Start_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(128, "L", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "E", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "O", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "1-2 players", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1048576, "autotank", "5200_Half_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "game select", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
        };
    }
}
