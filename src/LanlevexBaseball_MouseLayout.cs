/// <summary>
/// Fills inputSources with seven entries: a mouse-input Move at -1 and six control buttons.
/// baseball_button and Add Inning use the low values 32 and 64. Baseball1 to Baseball4 use the high
/// single powers of two 16777216, 33554432, 67108864 and 134217728, which are 2^24 to 2^27, so they
/// never overlap the low button values.
/// </summary>
public class LanlevexBaseball_MouseLayout : UI_GameControlsLayout
{
    public LanlevexBaseball_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "Move", "icon_black_trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "baseball_button", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "Add Inning", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(16777216, "Baseball1", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(33554432, "Baseball2", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(67108864, "Baseball3", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(134217728, "Baseball4", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
