/*
 * Sets up one game's gamepad layout as a fixed array of five digital button sources. One is a
 * console start entry and four are control entries, each built from a value, a label key, an icon
 * name, a button type and a trailing "NONE" tag.
 */
using UnityEngine;

public class Destroyer_GamepadLayout : UI_GameControlsLayout
{
    public Destroyer_GamepadLayout()
    {
        // Set Depth passes -1 where the other entries pass single-bit values. It also shares the
        // dial icon with Release charge, so neither its value nor its icon matches another entry.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(4,"start_caps","icon_silver_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),//STARTBUTTON,Start Caps
            new DigitalButtonInputSource(32,"RELEASE_CHARGE","icon_destroyer_dial",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,Release charge
            new DigitalButtonInputSource(-1,"Set_Depth","icon_destroyer_dial",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//NONE,Set Depth
            new DigitalButtonInputSource(64,"Fast","icon_lever",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,Fast
            new DigitalButtonInputSource(128,"Slow","icon_lever",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,Slow
        };
    }
}
