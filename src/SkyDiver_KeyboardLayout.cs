/// <summary>
/// Sets the Sky Diver keyboard controls: console 1P and 2P starts, then left and right moves, jump
/// and a chute control.
/// </summary>
public class SkyDiver_KeyboardLayout : UI_GameControlsLayout
{
    public SkyDiver_KeyboardLayout()
    {
        // MOVE_LEFT and MOVE_RIGHT reuse 4 and 8, the start buttons' values, but as control type,
        // so only the type keeps them apart. JUMP and CHUTE take 32 and 64. The size 6 must match
        // the initializers.
        inputSources = new InputSource[6]
        {
            new DigitalButtonInputSource(4, "1P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(4, "MOVE_LEFT", "icon_parachute_lever", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(8, "MOVE_RIGHT", "icon_parachute_lever", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(32, "JUMP", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(64, "CHUTE", "icon_parachute_lever", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
