/// <summary>
/// Builds four entries: MOVE takes mouse input at -1, and the three control buttons ALPHA, DELTA
/// and OMEGA use the consecutive powers of two 32, 64 and 128, so each has its own value.
/// </summary>
public class MissileCommand_MouseLayout : UI_GameControlsLayout
{
    public MissileCommand_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "ALPHA", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(64, "DELTA", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
                new DigitalButtonInputSource(128, "OMEGA", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
