/*
 * Defines this game's gamepad controls as a console start button and five control buttons.
 */
using UnityEngine;

public class SpaceDuel_GamepadLayout : UI_GameControlsLayout {
    public SpaceDuel_GamepadLayout() {
        // THRUST and SHIELD take bits 0 and 1 (values 1 and 2), and ROTATE_LEFT and ROTATE_RIGHT
        // take bits 2 and 3. ROTATE_LEFT and 1P START share bit 2, and they are told apart only by
        // button type, because mappings are compared on both id and type.
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new DigitalButtonInputSource(
                (int)1<<0, "THRUST", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<1, "SHIELD", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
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
