/// <summary>
/// Has one entry only, a mouse-input MOVE at value -1, and no control buttons.
/// </summary>
public class Pong_MouseLayout : UI_GameControlsLayout
{
    public Pong_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Spinner", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE")
            };
    }
}
