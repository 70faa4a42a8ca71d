/// <summary>
/// Builds four entries: STEER is the only mouse-input entry, with value -1. GAS, TRACK_SELECT and
/// horn are control buttons at 32, 64 and 128, each a different power of two. TRACK_SELECT is
/// listed first, ahead of STEER.
/// </summary>
public class FireTruck_MouseLayout : UI_GameControlsLayout
{
    public FireTruck_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(64, "TRACK_SELECT", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(-1, "STEER", "icon_wheel", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "GAS", "icon_pedal", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(128, "horn", "icon_flat_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
