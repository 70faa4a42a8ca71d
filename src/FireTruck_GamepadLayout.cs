/*
 * Builds a layout of a console start button, a horizontal spinner source that takes only an icon
 * name, and three control buttons.
 */
using UnityEngine;

public class FireTruck_GamepadLayout : UI_GameControlsLayout
{
    public FireTruck_GamepadLayout()
    {
        // The spinner has no value argument. The three controls use 32, 128 and 64 and are listed
        // in that order, not by value.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(4,"1P START","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),//STARTBUTTON,1P START
            new GamepadToHorizontalSpinnerSource("icon_wheel"),//SPINNER,
            new DigitalButtonInputSource(32,"GAS","icon_pedal",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,GAS
            new DigitalButtonInputSource(128,"horn","icon_flat_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,horn
            new DigitalButtonInputSource(64,"TRACK_SELECT","icon_silver_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,TRACK_SELECT
        };
    }
}
