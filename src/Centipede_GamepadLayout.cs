/*
 * Sets up this game's gamepad layout. A console start button on bit 2 is followed by a
 * gamepad-to-trackball source and a FIRE control button on bit 5 (value 32).
 */
using UnityEngine;

public class Centipede_GamepadLayout : UI_GameControlsLayout {

    public Centipede_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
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
