/// <summary>
/// Sets the LanlevexBasketball keyboard controls in a four-entry array. There are console starts
/// with values 4 and 8, a keyboard-driven trackball source, and one Action control button with
/// value 32.
/// </summary>
public class LanlevexBasketball_KeyboardLayout : UI_GameControlsLayout
{
    public LanlevexBasketball_KeyboardLayout()
    {
        inputSources = new InputSource[4]
        {
            new DigitalButtonInputSource(4, "1P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new DigitalButtonInputSource(8, "2P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"),
            new KeyboardToTrackballInputSource("icon_black_trackball"), //Trackball
            new DigitalButtonInputSource(32, "Action", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE")
        };
    }
}
