/*
 * Sets this game's gamepad layout to a console start button, a gamepad-to-trackball source and two
 * control buttons: FIRE on bit 5 (value 32) and SHIELD on bit 6 (value 64).
 */
using UnityEngine;

public class Liberator_GamepadLayout : UI_GameControlsLayout {
    public Liberator_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToTrackballInputSource(
                "Trackball"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE" 
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "SHIELD", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
            
        };

    }
}
