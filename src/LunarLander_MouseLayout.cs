/// <summary>
/// Builds four entries in which THRUST, not movement, takes mouse input at -1. ROTATE_LEFT and
/// ROTATE_RIGHT are control buttons at 4 and 8, below the 32 that ABORT uses, so all three button
/// values differ.
/// </summary>
public class LunarLander_MouseLayout : UI_GameControlsLayout
{
    public LunarLander_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "THRUST", "Analog_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(4, "ROTATE_LEFT", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(8, "ROTATE_RIGHT", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(32, "ABORT", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
