/// <summary>
/// Builds two entries tagged 5200KeypadButton: Move takes mouse input at value -1, and Serve is a
/// control button at 32.
/// </summary>
public class Lanlevex5200_SuperBreakout_MouseLayout : UI_GameControlsLayout
{
    public Lanlevex5200_SuperBreakout_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "Move", "5200_Joystick", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "5200KeypadButton"),
                new DigitalButtonInputSource(32, "Serve", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
            };
    }
}
