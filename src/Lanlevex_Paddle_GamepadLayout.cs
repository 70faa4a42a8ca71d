/*
 * Pairs an argument-less gamepad-to-paddle source with a FIRE control button on bit 5 (value 32),
 * shown with the Paddle_Button icon.
 */
using UnityEngine;

public class Lanlevex_Paddle_GamepadLayout : UI_GameControlsLayout {

    public Lanlevex_Paddle_GamepadLayout() {
        inputSources = new InputSource[] {
            new GamepadToPaddleSource(
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )

        };

    }

}
