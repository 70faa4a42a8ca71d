/// <summary>
/// Builds two entries: Move takes mouse input with value -1, and basketball_button is a control
/// button with value 32.
/// </summary>
public class LanlevexBasketball_MouseLayout : UI_GameControlsLayout
{
    public LanlevexBasketball_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "Move", "icon_black_trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "basketball_button", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
