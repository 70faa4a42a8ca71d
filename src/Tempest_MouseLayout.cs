/// <summary>
/// Sets inputSources to three entries: MOVE takes mouse input at -1, and FIRE and SUPERZAPPER are
/// control buttons at the separate values 32 and 64.
/// </summary>
public class Tempest_MouseLayout : UI_GameControlsLayout
{
    public Tempest_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "SUPERZAPPER", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
