/*
 * Builds a layout with a console start button, a trackball source fed from the gamepad, one main
 * button and four play-call buttons.
 */
using UnityEngine;

/// <summary>
/// Every digital entry uses the "NONE" tag and a console or control button type. No 5200 keypad
/// types appear here.
/// </summary>
public class LanlevexFootball_GamepadLayout : UI_GameControlsLayout
{
    /// <summary>
    /// The constructor only assigns the inherited inputSources array.
    /// </summary>
    public LanlevexFootball_GamepadLayout()
    {
        // The play-call buttons take consecutive bits 24 to 27: 16777216, 33554432, 67108864 and
        // 134217728. These are the largest values in this set and sit well above the main button's
        // 32.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(4,"START","icon_silver_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),//STARTBUTTON,START
            new GamepadToTrackballInputSource("icon_black_trackball"),//TRACKBALL,
            new DigitalButtonInputSource(32,"football_button","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,football_button
            new DigitalButtonInputSource(16777216,"Sweep","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,Sweep
            new DigitalButtonInputSource(33554432,"Keeper","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,Keeper
            new DigitalButtonInputSource(67108864,"Bomb","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,Bomb
            new DigitalButtonInputSource(134217728,"Down And Out","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,Down And Out
        };
    }
}
