/// <summary>
/// Sets up the Destroyer keyboard controls: one console start button and five control buttons.
/// Three buttons share the dial icon: release charge and the up and down moves. A lever pair sets
/// fast and slow.
/// </summary>
public class Destroyer_KeyboardLayout : UI_GameControlsLayout
{
    public Destroyer_KeyboardLayout()
    {
        // Control values 1, 2, 32, 64 and 128 are each a different single bit, so no two control
        // entries collide. The size literal 6 must equal the number of initializers or C# rejects
        // the array.
        inputSources = new InputSource[6]
        {
            new DigitalButtonInputSource(4, "start_caps", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(32, "RELEASE_CHARGE", "icon_destroyer_dial", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(1, "MOVE_UP", "icon_destroyer_dial", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(2, "MOVE_DOWN", "icon_destroyer_dial", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(64, "Fast", "icon_lever", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(128, "Slow", "icon_lever", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
