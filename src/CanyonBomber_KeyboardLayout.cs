/// <summary>
/// Gives Canyon Bomber three keyboard entries: console-type 1P and 2P start buttons with values 4
/// and 8, and one Fire control button with value 32.
/// </summary>
public class CanyonBomber_KeyboardLayout : UI_GameControlsLayout
{
    public CanyonBomber_KeyboardLayout()
    {
        inputSources = new InputSource[3]
        {
            new DigitalButtonInputSource(4, "1P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(32, "Fire", "icon_flat_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
