/*
 * Builds a driving layout from a console start button, a track-select button, a gas button, a
 * horizontal spinner source and six gear buttons.
 */
using UnityEngine;

/// <summary>
/// Start and TRACK_SELECT share the Alt_Button icon, and GAS alone uses Analog_Button even though
/// it is a digital source.
/// </summary>
public class SuperBug_GamepadLayout : UI_GameControlsLayout
{
    /// <summary>
    /// The constructor only assigns inputSources, and each instance gets its own ten-entry array.
    /// </summary>
    public SuperBug_GamepadLayout()
    {
        // The values here are 4, 1024, 32, 1, 2, 64, 128, 256 and 512, all distinct and not in
        // ascending order. gear_UP and gear_DOWN take the two lowest bits, and gears 1 to 4 take
        // the consecutive run from 64 to 512.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(4,"start_caps","Alt_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),//STARTBUTTON,Start Caps
            new DigitalButtonInputSource(1024,"TRACK_SELECT","Alt_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,TRACK_SELECT
            new DigitalButtonInputSource(32,"GAS","Analog_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,GAS
            new GamepadToHorizontalSpinnerSource("Spinner"),//SPINNER,
            new DigitalButtonInputSource(1,"gear_UP","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,gear_UP
            new DigitalButtonInputSource(2,"gear_DOWN","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,gear_DOWN
            new DigitalButtonInputSource(64,"gear_1","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,gear_1
            new DigitalButtonInputSource(128,"gear_2","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,gear_2
            new DigitalButtonInputSource(256,"gear_3","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,gear_3
            new DigitalButtonInputSource(512,"gear_4","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,gear_4
        };
    }
}
