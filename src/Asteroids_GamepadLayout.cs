/*
 * Fills the inherited inputSources array with this game's gamepad controls. These are a console
 * start button plus five control buttons, each identified to the emulator by one bit and shown
 * with a label and icon name.
 */
using UnityEngine;


public class Asteroids_GamepadLayout : UI_GameControlsLayout {
    public Asteroids_GamepadLayout() {
        // THRUST and HYPERSPACE take bits 0 and 1 (values 1 and 2). ROTATE_LEFT shares bit 2
        // (value 4) with 1P START, and they are still told apart by type, since mappings match on
        // id and type together.
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<0, "THRUST", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<1, "HYPERSPACE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<2, "ROTATE_LEFT", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<3, "ROTATE_RIGHT", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }
}
