/// <summary>
/// Sets inputSources to three entries: MOVE takes mouse input at -1, FIRE_JUMP is a control button
/// at 32, and SHIELD is a control button at 64 with the Alt_Button icon.
/// </summary>
public class MajorHavoc_MouseLayout : UI_GameControlsLayout
{
    public MajorHavoc_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "FIRE_JUMP", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "SHIELD", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
