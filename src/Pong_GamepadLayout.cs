/*
 * Gives this game only two inputs: a console start button on bit 2 and a gamepad-driven vertical
 * spinner. It has no control buttons at all.
 */
using UnityEngine;

public class Pong_GamepadLayout : UI_GameControlsLayout {
    public Pong_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToVerticalSpinnerSource(
                "Spinner"
            )
        };

    }
}
