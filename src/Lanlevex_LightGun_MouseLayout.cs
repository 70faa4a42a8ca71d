/// <summary>
/// Builds two entries: AIM takes mouse input with value -1, and FIRE is a control button with value
/// 32 that uses the Keypad_Button icon.
/// </summary>
public class Lanlevex_LightGun_MouseLayout : UI_GameControlsLayout
{
    public Lanlevex_LightGun_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "AIM", "LightGun", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "FIRE", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
