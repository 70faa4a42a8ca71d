/*
 * Lists this game's gamepad inputs: a console start button, a gamepad-to-trackball source and
 * three control buttons.
 */
using UnityEngine;

public class MissileCommand_GamepadLayout : UI_GameControlsLayout {
    public MissileCommand_GamepadLayout() {
        // The three control buttons ALPHA, DELTA and OMEGA take consecutive bits 5, 6 and 7
        // (values 32, 64 and 128).
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToTrackballInputSource(
                "Trackball"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "ALPHA", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "DELTA", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<7, "OMEGA", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
            
        };

    }
}
