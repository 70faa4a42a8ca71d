/// <summary>
/// Builds two entries: MOVE is driven by the mouse with value -1, and CATCH is a control button
/// with value 32.
/// </summary>
public class Warlords_MouseLayout : UI_GameControlsLayout
{
    public Warlords_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "CATCH", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
