/*
 * Provides this game's gamepad controls. They are a console start button, a gamepad-driven
 * horizontal spinner, FIRE on bit 5 (value 32) and SUPERZAPPER on bit 6 (value 64), both drawn
 * with the Arcade_Button icon.
 */
using UnityEngine;

public class Tempest_GamepadLayout : UI_GameControlsLayout {
    public Tempest_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToHorizontalSpinnerSource(
                "Spinner"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "SUPERZAPPER", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
            
        };

    }
}
