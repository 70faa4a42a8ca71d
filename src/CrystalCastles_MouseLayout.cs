/// <summary>
/// Builds two input entries: MOVE is driven by the mouse and carries value -1, and JUMP is a
/// control button carrying value 32.
/// </summary>
public class CrystalCastles_MouseLayout : UI_GameControlsLayout
{
    public CrystalCastles_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "JUMP", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
