/// <summary>
/// Builds the Avalanche keyboard controls and stores them in the inherited inputSources array.
/// There are two console-type start buttons and a spinner source driven from the keyboard. The last
/// entry is a SERVE control button with the single-bit value 32.
/// </summary>
public class Avalanche_KeyboardLayout : UI_GameControlsLayout
{
    public Avalanche_KeyboardLayout()
    {
        inputSources = new InputSource[4]
        {
            new DigitalButtonInputSource(4, "1P START", "icon_flat_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_flat_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new KeyboardToHorizontalSpinnerSource("icon_spinner"), //Horizontal Spinner        
            new DigitalButtonInputSource(32, "SERVE", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
        };
    }
}
