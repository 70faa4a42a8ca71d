/// <summary>
/// Declares the Dominos keyboard controls: console 1P and 2P start buttons, then four direction
/// controls that share the icon_dominos_black image.
/// </summary>
public class Dominos_KeyboardLayout : UI_GameControlsLayout
{
    public Dominos_KeyboardLayout()
    {
        // Values 4 and 8 appear twice, once as console starts and once as LEFT and RIGHT controls.
        // These entries differ only by button type, so each value must keep its type to stay
        // distinct.
        inputSources = new InputSource[6]
        {
            new DigitalButtonInputSource(4, "1P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(1, "UP", "icon_dominos_black", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(2, "DOWN", "icon_dominos_black", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(4, "LEFT", "icon_dominos_black", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"),
            new DigitalButtonInputSource(8, "RIGHT", "icon_dominos_black", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
