/*
 * Builds the gamepad layout from a console start button on bit 2 and two
 * gamepad-to-digital-joystick sources, the second of them the fire variant. Both joystick sources
 * are given the "Joystick" icon name.
 */
using UnityEngine;

public class BlackWidow_GamepadLayout : UI_GameControlsLayout {
    public BlackWidow_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToDigitalJoystickInputSource(
                "Joystick"
            ),
            new GamepadToDigitalJoystickFireInputSource(
                "Joystick"
            )
        };

    }
}
