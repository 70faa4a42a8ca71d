/// <summary>
/// Gives Fire Truck three console start buttons and five control buttons: two wheel turns, a gas
/// pedal, a horn and a track select.
/// </summary>
public class FireTruck_KeyboardLayout : UI_GameControlsLayout
{
    public FireTruck_KeyboardLayout()
    {
        // Console values are 4, 8 and 1, and control values are 4, 8, 32, 128 and 64, so 4 and 8
        // repeat across the two types but never within one. Entries are not in bit order: horn
        // (128) comes before TRACK_SELECT (64). The size 8 must match the eight initializers.
        inputSources = new InputSource[8]
        {
            new DigitalButtonInputSource(4, "start_1p_front", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(1, "start_1p_back", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(4, "TURN LEFT", "icon_wheel", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(8, "TURN RIGHT", "icon_wheel", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(32, "GAS", "icon_pedal", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(128, "horn", "icon_flat_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(64, "TRACK_SELECT", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
