/*
 * Fills inputSources with a console start button and four control buttons for left, right, jump
 * and chute.
 */
using UnityEngine;

public class SkyDiver_GamepadLayout : UI_GameControlsLayout
{
    public SkyDiver_GamepadLayout()
    {
        // As in the Dominos layout, start and LEFT share the value 4 and differ only in button
        // type. LEFT, RIGHT and CHUTE also share one icon.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(4,"1P START","icon_silver_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),//STARTBUTTON,1P START
            new DigitalButtonInputSource(4,"LEFT","icon_parachute_lever",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,LEFT
            new DigitalButtonInputSource(8,"RIGHT","icon_parachute_lever",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,RIGHT
            new DigitalButtonInputSource(32,"JUMP","icon_silver_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,JUMP
            new DigitalButtonInputSource(64,"CHUTE","icon_parachute_lever",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,CHUTE
        };
    }
}
