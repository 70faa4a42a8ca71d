/// <summary>
/// Fills the inherited inputSources with two entries: MOVE takes mouse input at value -1, and FIRE
/// is a control button at value 32.
/// </summary>
public class Centipede_MouseLayout : UI_GameControlsLayout
{
    public Centipede_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Trackball", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
