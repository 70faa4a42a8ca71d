/// <summary>
/// Builds two entries, both tagged 5200KeypadButton: Move is driven by the mouse with value -1, and
/// Fire is a control button with value 32.
/// </summary>
public class Lanlevex5200_Millipede_MouseLayout : UI_GameControlsLayout
{
    public Lanlevex5200_Millipede_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "Move", "5200_Joystick", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "5200KeypadButton"),
                new DigitalButtonInputSource(32, "Fire", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
            };
    }
}
