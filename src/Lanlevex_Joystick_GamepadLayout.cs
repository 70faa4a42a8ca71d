/*
 * Combines a gamepad-to-joystick source with one FIRE control button on bit 5 (value 32). FIRE is
 * shown with the 2600_Button icon, and there is no start entry.
 */
using UnityEngine;

public class Lanlevex_Joystick_GamepadLayout : UI_GameControlsLayout {
    public Lanlevex_Joystick_GamepadLayout() {
        inputSources = new InputSource[] {
            new GamepadToLanlevexJoystickInputSource(
                "Joystick"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "2600_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )

        };

    }
}
