/// <summary>
/// Builds three entries: MOVE takes mouse input at -1, and SERVE and CHANGE_GAME are control
/// buttons at 32 and 64, both using the Arcade_Button icon.
/// </summary>
public class SuperBreakout_MouseLayout : UI_GameControlsLayout
{
    public SuperBreakout_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "SERVE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "CHANGE_GAME", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
