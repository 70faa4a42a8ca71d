/// <summary>
/// Builds the Lanlevex5200 Asteroids controls. A keyboard-driven joystick source comes first,
/// followed by six control buttons, each tagged "5200KeypadButton": fire, start and four option
/// keys.
/// </summary>
public class Lanlevex5200_Asteroids_KeyboardLayout : UI_GameControlsLayout
{
    public Lanlevex5200_Asteroids_KeyboardLayout()
    {
        // Unlike the arcade layouts, start here uses the control type rather than the console
        // type. Its value 1024 sits among the single-bit values 32, 128, 512, 524288 (bit 19) and
        // 2097152 (bit 21), with none repeated.
        inputSources = new InputSource[7]
        {
            new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

            new DigitalButtonInputSource(32, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1024, "start_caps", "5200_Start_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(128, "bounce on/off", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "fast/slow", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "defense select", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "game select", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
        };
    }
}
