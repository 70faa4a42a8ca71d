/*
 * Declares a console start button, a gamepad-driven horizontal spinner with the "Spinner" icon,
 * and one CATCH control button on bit 5 (value 32).
 */
using UnityEngine;

public class Warlords_GamepadLayout : UI_GameControlsLayout {
    public Warlords_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToHorizontalSpinnerSource(
                "Spinner"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "CATCH", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }
}
