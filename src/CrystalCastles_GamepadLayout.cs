/*
 * Declares this game's gamepad controls: a console start button, a gamepad-to-trackball source and
 * a JUMP control on bit 5 (value 32). The start button here uses the Arcade_Button icon.
 */
using UnityEngine;

public class CrystalCastles_GamepadLayout : UI_GameControlsLayout {
    public CrystalCastles_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToTrackballInputSource(
                "Trackball"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "JUMP", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE" 
            )
        };

    }
}
