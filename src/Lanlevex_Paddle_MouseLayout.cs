/// <summary>
/// Fills inputSources with a mouse-input MOVE entry at value -1 and a FIRE control button at value
/// 32.
/// </summary>
public class Lanlevex_Paddle_MouseLayout : UI_GameControlsLayout
{
    public Lanlevex_Paddle_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "Paddle", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE"),
                new DigitalButtonInputSource(32, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
