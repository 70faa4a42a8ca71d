/// <summary>
/// Sets a single entry, MOVE, which takes mouse input at value -1; this layout has no buttons.
/// </summary>
public class PoolShark_MouseLayout : UI_GameControlsLayout
{
    public PoolShark_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(-1, "MOVE", "icon_pool_cue", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT, "NONE")
            };
    }
}
