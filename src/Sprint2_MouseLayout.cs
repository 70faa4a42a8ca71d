/// <summary>
/// Fills inputSources with nine entries: a mouse-input STEER at -1 and eight buttons. TRACK_SELECT
/// is the only CONSOLE-type entry, and every other entry with a non-negative value is of CONTROL
/// type. GAS sits at 32, gear_UP and gear_DOWN at 1 and 2, and GEAR_1 to GEAR_4 at 64, 128, 256 and
/// 512. The gear-step values and the direct gear values therefore never overlap.
/// </summary>
public class Sprint2_MouseLayout : UI_GameControlsLayout
{
    public Sprint2_MouseLayout()
    {
        // TRACK_SELECT and gear_UP both use bit 1; the CONSOLE or CONTROL type separates them.
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(1, "TRACK_SELECT", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
                new DigitalButtonInputSource(-1, "STEER", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "GAS", "Analog_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(1, "gear_UP", "Analog_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(2, "gear_DOWN", "Analog_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "GEAR_1", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(128, "GEAR_2", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(256, "GEAR_3", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(512, "GEAR_4", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
