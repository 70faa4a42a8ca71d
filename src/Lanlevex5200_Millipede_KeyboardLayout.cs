/// <summary>
/// Sets the Lanlevex5200 Millipede controls: a joystick source, then fire, start and a single
/// option key.
/// </summary>
public class Lanlevex5200_Millipede_KeyboardLayout : UI_GameControlsLayout
{
    public Lanlevex5200_Millipede_KeyboardLayout()
    {
        // Unlike Centipede, "1-2 players" here uses 2097152 rather than 524288. The size 4 counts
        // the joystick as an entry.
        inputSources = new InputSource[4]
        {
            new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

            new DigitalButtonInputSource(32, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1024, "start_caps", "5200_Start_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "1-2 players", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
        };
    }
}
