/// <summary>
/// Fills inputSources with four entries: Set_Depth takes mouse input with value -1, while
/// RELEASE_CHARGE, FAST and SLOW are control buttons on the separate powers of two 32, 64 and 128.
/// No two of these control buttons share a value, and Set_Depth and RELEASE_CHARGE use the same
/// icon name.
/// </summary>
public class Destroyer_MouseLayout : UI_GameControlsLayout
{
    public Destroyer_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "Set_Depth", "icon_destroyer_dial", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "RELEASE_CHARGE", "icon_destroyer_dial", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "FAST", "icon_lever", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(128, "SLOW", "icon_lever", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
