/*
 * Sets up this game's gamepad layout. It has a console start button, a gamepad-driven horizontal
 * spinner, and two control buttons: SERVE on bit 5 (value 32) and CHANGE_GAME on bit 6 (value 64).
 * CHANGE_GAME is a control button here rather than a console one.
 */
using UnityEngine;

public class SuperBreakout_GamepadLayout : UI_GameControlsLayout {
    public SuperBreakout_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToHorizontalSpinnerSource(
                "Spinner"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "SERVE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "CHANGE_GAME", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }
}
