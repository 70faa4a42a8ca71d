/*
 * Defines this game's gamepad controls as a console start button and five control buttons.
 */
using UnityEngine;

public class Gravitar_GamepadLayout : UI_GameControlsLayout {

    public Gravitar_GamepadLayout() {
        // Control bits used are 0, 2, 3, 5 and 6 (THRUST 1, ROTATE_LEFT 4, ROTATE_RIGHT 8, FIRE
        // 32, TRACTOR 64), leaving bit 1 free. ROTATE_LEFT reuses bit 2 of 1P START, and it is
        // kept separate by its control type, since mappings compare both id and type.
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<0, "THRUST", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<2, "ROTATE_LEFT", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<3, "ROTATE_RIGHT", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "TRACTOR", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }
}
