/// <summary>
/// Defines the LanlevexBaseball keyboard controls. There are console 1P and 2P starts and a
/// keyboard-to-trackball source. The buttons are a main button, an add-inning button and four
/// numbered buttons.
/// </summary>
public class LanlevexBaseball_KeyboardLayout : UI_GameControlsLayout
{
    public LanlevexBaseball_KeyboardLayout()
    {
        // Baseball1 to Baseball4 take 16777216, 33554432, 67108864 and 134217728, bits 24 to 27,
        // far above the 32 and 64 of the other controls. Each is a separate bit, so they never
        // overlap them. The trackball entry has no bit value of its own but still counts toward
        // the size 9.
        inputSources = new InputSource[9]
        {
            new DigitalButtonInputSource(4, "1P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new KeyboardToTrackballInputSource("icon_black_trackball"), //Trackball
            new DigitalButtonInputSource(32, "baseball_button", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(64, "Add Inning", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(16777216, "Baseball1", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(33554432, "Baseball2", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(67108864, "Baseball3", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(134217728, "Baseball4", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
