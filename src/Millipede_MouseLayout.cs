/// <summary>
/// Fills inputSources with two entries: MOVE is mouse-driven with value -1, and FIRE is a control
/// button with value 32.
/// </summary>
public class Millipede_MouseLayout : UI_GameControlsLayout
{
    public Millipede_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
