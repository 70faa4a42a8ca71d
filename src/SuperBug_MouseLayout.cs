/// <summary>
/// Uses nine entries as the Sprint2 layout does, with a mouse-input STEER at -1. Here TRACK_SELECT
/// is a CONTROL button at 1024 rather than a CONSOLE entry at 1. As a result every control value is
/// distinct: 1, 2, 32, 64, 128, 256, 512 and 1024. gear_UP and gear_DOWN also use the Arcade_Button
/// icon where Sprint2 uses Analog_Button.
/// </summary>
public class SuperBug_MouseLayout : UI_GameControlsLayout
{
    public SuperBug_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(1024, "TRACK_SELECT", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(-1, "STEER", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "GAS", "Analog_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(1, "gear_UP", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(2, "gear_DOWN", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "GEAR_1", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(128, "GEAR_2", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(256, "GEAR_3", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(512, "GEAR_4", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
