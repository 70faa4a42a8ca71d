/// <summary>
/// Sets the Super Bug keyboard controls: one console start, then ten control buttons. They cover
/// track select, gas, left and right steering, gear up and down, and four direct gear buttons.
/// </summary>
public class SuperBug_KeyboardLayout : UI_GameControlsLayout
{
    public SuperBug_KeyboardLayout()
    {
        // Control values cover bits 0 through 10 with none repeated. Gear up and down take 1 and
        // 2, turning takes 4 and 8, gas 32, gears 1 to 4 take 64 to 512, and track select 1024;
        // only 16 (bit 4) is unused. The console start's 4 does not clash with TURN LEFT because
        // its type differs. The size 11 must match the initializer count.
        inputSources = new InputSource[11]
        {
            new DigitalButtonInputSource(4, "start_caps", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(1024, "TRACK_SELECT", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(32, "GAS", "Analog_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(4, "TURN LEFT", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(8, "TURN RIGHT", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(1, "gear_UP", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(2, "gear_DOWN", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(64, "gear_1", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(128, "gear_2", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(256, "gear_3", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(512, "gear_4", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
