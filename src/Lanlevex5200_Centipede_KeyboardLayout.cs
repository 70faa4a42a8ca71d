/// <summary>
/// Sets the Lanlevex5200 Centipede controls: a joystick source, then fire, start and two option
/// keys, all tagged "5200KeypadButton".
/// </summary>
public class Lanlevex5200_Centipede_KeyboardLayout : UI_GameControlsLayout
{
    public Lanlevex5200_Centipede_KeyboardLayout()
    {
        // The size is 5 because the joystick counts as an entry, though only four entries are
        // buttons. The option keys use 524288 and 2097152, which are bits 19 and 21.
        inputSources = new InputSource[5]
        {
            new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

            new DigitalButtonInputSource(32, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1024, "start_caps", "5200_Start_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "1-2 players", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "game select", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
        };
    }
}
