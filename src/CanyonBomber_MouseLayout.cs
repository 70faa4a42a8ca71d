/// <summary>
/// Gives this layout one entry, a Fire control button with value 32, and no entry that takes mouse
/// input.
/// </summary>
public class CanyonBomber_MouseLayout : UI_GameControlsLayout
{
    public CanyonBomber_MouseLayout()
    {
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(32, "Fire", "icon_flat_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
            };
    }
}
