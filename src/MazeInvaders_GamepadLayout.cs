/*
 * Builds a layout of a console start button, an analog joystick source fed from the gamepad, and
 * fire (32) and reverse (64) buttons.
 */
using UnityEngine;

public class MazeInvaders_GamepadLayout : UI_GameControlsLayout
{
    public MazeInvaders_GamepadLayout()
    {
        // The joystick source takes only an icon name, and the two buttons are set apart by value
        // and by icon.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(4,"1P START","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),//STARTBUTTON,1P START
            new GamepadToAnalogJoystickInputSource("icon_maze_stick"),//ANALOGJOYSTICK,
            new DigitalButtonInputSource(32,"FIRE","icon_black_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,FIRE
            new DigitalButtonInputSource(64,"REVERSE","icon_blue_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,REVERSE
        };
    }
}
