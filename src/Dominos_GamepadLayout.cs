/*
 * Fills the inherited inputSources array with a console start button and four direction controls,
 * all as digital button sources.
 */
using UnityEngine;

public class Dominos_GamepadLayout : UI_GameControlsLayout
{
    public Dominos_GamepadLayout()
    {
        // START and LEFT both pass the value 4, and only their console versus control button type
        // tells them apart. Code that matches entries by value alone would find two hits for 4.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(4,"1P START","icon_silver_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),//STARTBUTTON,1P START
            new DigitalButtonInputSource(1,"UP","icon_dominos_black",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,UP
            new DigitalButtonInputSource(4,"LEFT","icon_dominos_black",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,LEFT
            new DigitalButtonInputSource(8,"RIGHT","icon_dominos_black",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,RIGHT
            new DigitalButtonInputSource(2,"DOWN","icon_dominos_black",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,DOWN
        };
    }
}
