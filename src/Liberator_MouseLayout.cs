/// <summary>
/// Builds three entries: MOVE takes mouse input at -1, and FIRE and SHIELD are control buttons at
/// 32 and 64, both shown with the Arcade_Button icon.
/// </summary>
public class Liberator_MouseLayout : UI_GameControlsLayout
{
    public Liberator_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "SHIELD", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
                            };
    }
}
