/*
 * Defines a two-entry layout: a console start button (4) and an analog joystick source shown with
 * the pool cue icon.
 */
using UnityEngine;

public class PoolShark_GamepadLayout : UI_GameControlsLayout
{
    public PoolShark_GamepadLayout()
    {
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(4,"1P START","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),//STARTBUTTON,1P START
            new GamepadToAnalogJoystickInputSource("icon_pool_cue"),//ANALOGJOYSTICK,
        };
    }
}
