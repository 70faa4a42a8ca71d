/// <summary>
/// Sets the LanlevexFootball controls: a single console start and a keyboard trackball source. Then
/// come the main football button and four play buttons.
/// </summary>
public class LanlevexFootball_KeyboardLayout : UI_GameControlsLayout
{
    public LanlevexFootball_KeyboardLayout()
    {
        // Sweep, Keeper, Bomb and Down And Out take bits 24 to 27, the same four values the
        // Baseball layout gives its numbered buttons. Only one start exists, with value 4. The
        // size 7 must match the initializers.
        inputSources = new InputSource[7]
        {
            new DigitalButtonInputSource(4, "start_caps", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new KeyboardToTrackballInputSource("icon_black_trackball"), //Trackball
            new DigitalButtonInputSource(32, "football_button", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(16777216, "Sweep", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(33554432, "Keeper", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(67108864, "Bomb", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(134217728, "Down And Out", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
