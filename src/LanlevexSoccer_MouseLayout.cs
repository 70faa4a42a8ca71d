/// <summary>
/// Sets inputSources to four entries: Move takes mouse input at -1, and Kick, 2_4_Toggle and
/// Offside are control buttons at the consecutive powers of two 32, 64 and 128.
/// </summary>
public class LanlevexSoccer_MouseLayout : UI_GameControlsLayout
{
    public LanlevexSoccer_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "Move", "icon_black_trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "Kick", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "2_4_Toggle", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(128, "Offside", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
