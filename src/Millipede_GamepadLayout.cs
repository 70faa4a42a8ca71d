/*
 * Declares the gamepad controls for this game. They are a console start button on bit 2, a
 * gamepad-to-trackball source and a single FIRE control on bit 5 (value 32).
 */
using UnityEngine;

public class Millipede_GamepadLayout : UI_GameControlsLayout {
    public Millipede_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToTrackballInputSource(
                "Trackball"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }
}
