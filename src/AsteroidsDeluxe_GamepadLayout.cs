/*
 * Describes one game's gamepad controls as a fixed list of input sources: a console start button
 * and five control buttons. Each entry gives a single-bit emulator id, a label, an icon name and a
 * button type.
 */
using UnityEngine;


public class AsteroidsDeluxe_GamepadLayout : UI_GameControlsLayout {
    public AsteroidsDeluxe_GamepadLayout() {
        // 1P START and ROTATE_LEFT both use bit 2 (value 4). They stay apart because button
        // mappings are matched on both id and button type, console versus control. Bit 4 is left
        // unused between ROTATE_RIGHT (8) and FIRE (32).
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"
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
