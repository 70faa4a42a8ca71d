/// <summary>
/// Fills inputSources with six entries: a mouse-input Move at -1, football_button at 32, and four
/// play buttons. Sweep, Keeper, Bomb and Down And Out use 2^24 to 2^27 (16777216 to 134217728), the
/// same four values the baseball layout gives its numbered buttons.
/// </summary>
public class LanlevexFootball_MouseLayout : UI_GameControlsLayout
{
    public LanlevexFootball_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "Move", "icon_black_trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "football_button", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(16777216, "Sweep", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(33554432, "Keeper", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(67108864, "Bomb", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(134217728, "Down And Out", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
