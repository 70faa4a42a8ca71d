/*
 * Pairs a gamepad-driven 5200 joystick source with a single FIRE control on bit 5 (value 32). No
 * start button is listed.
 */
using UnityEngine;

public class Lanlevex5200_Joystick_GamepadLayout : UI_GameControlsLayout {

    public Lanlevex5200_Joystick_GamepadLayout() {
        inputSources = new InputSource[] {
            new GamepadToLanlevex5200JoystickInputSource(
                "5200_Joystick"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )

        };

    }

}
