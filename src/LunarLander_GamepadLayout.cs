/*
 * Defines this game's gamepad controls. Two console buttons, 1P START on bit 2 and CHANGE_GAME on
 * bit 0, come first, followed by four control buttons.
 */
using UnityEngine;

public class LunarLander_GamepadLayout : UI_GameControlsLayout {
    public LunarLander_GamepadLayout() {
        // THRUST is given id -1, which in two's complement has every bit set, unlike the
        // single-bit ids of all other entries. ROTATE_LEFT reuses bit 2 of 1P START but differs in
        // type, and ABORT sits on bit 5 (value 32).
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new DigitalButtonInputSource(
                (int)1<<0, "CHANGE_GAME", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)-1, "THRUST", "Analog_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<2, "ROTATE_LEFT", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<3, "ROTATE_RIGHT", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "ABORT", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }
}
