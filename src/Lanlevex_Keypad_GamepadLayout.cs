/*
 * Maps a twelve-key keypad to control buttons, one bit per key, all sharing the Keypad_Button icon
 * and the control button type.
 */
using UnityEngine;

public class Lanlevex_Keypad_GamepadLayout : UI_GameControlsLayout {

    public Lanlevex_Keypad_GamepadLayout() {
        // Bits run 0 to 11 in phone-keypad order, not numeric order. Keys 1 to 9 take bits 0 to 8
        // (key 1 = 1, key 9 = 256), then * = bit 9 (512), 0 = bit 10 (1024) and # = bit 11 (2048).
        // The digit on a key is therefore not its bit number.
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<0, "1", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<1, "2", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<2, "3", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<3, "4", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<4, "5", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "6", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "7", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<7, "8", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<8, "9", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<9, "*", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<10, "0", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<11, "#", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
            
        };

    }

}
