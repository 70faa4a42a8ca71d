/*
 * Builds this game's layout from a console start button, a gamepad-to-analog-joystick source with
 * the "Joystick" icon, and one FIRE control on bit 5 (value 32).
 */
using UnityEngine;

public class RedBaron_GamepadLayout : UI_GameControlsLayout {
    public RedBaron_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToAnalogJoystickInputSource(
                "Joystick"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE" 
            )
        };

    }
}
