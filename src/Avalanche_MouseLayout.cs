/// <summary>
/// Sets the inherited inputSources to two entries: MOVE takes mouse input and has value -1, and
/// SERVE is a control button with value 32.
/// </summary>
public class Avalanche_MouseLayout : UI_GameControlsLayout
{
    public Avalanche_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "icon_spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "SERVE", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
