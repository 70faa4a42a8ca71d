/// <summary>
/// Sets the LanlevexSoccer controls: one console start and a keyboard trackball source. Then come
/// KICK, a 2/4 toggle and an offside button.
/// </summary>
public class LanlevexSoccer_KeyboardLayout : UI_GameControlsLayout
{
    public LanlevexSoccer_KeyboardLayout()
    {
        // Control values 32, 64 and 128 are distinct single bits. The size 5 must match the
        // initializer count.
        inputSources = new InputSource[5]
        {
            new DigitalButtonInputSource(4, "start_caps", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new KeyboardToTrackballInputSource("icon_black_trackball"), //Trackball
            new DigitalButtonInputSource(32, "KICK", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(64, "2_4_Toggle", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(128, "Offside", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
