/*
 * Builds the layout from a keyboard-to-joystick source, a FIRE control on bit 5, and five more
 * control buttons shown with the Keypad_Button icon.
 */
using UnityEngine;

public class Lanlevex_StarRaiders_GamepadLayout : UI_GameControlsLayout {

    public Lanlevex_StarRaiders_GamepadLayout() {
        // The hex ids continue one bit apart above FIRE (0x20). They are fore_view 0x40 (bit 6),
        // gal_map 0x80 (bit 7), HYPERWARP 0x100 (bit 8), computer 0x200 (bit 9) and shield_toggle
        // 0x400 (bit 10, value 1024). Adding a key means taking the next free bit, 0x800.
        inputSources = new InputSource[] {
            new KeyboardToLanlevexJoystickInputSource(
                "Joystick"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "2600_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x40, "fore_view", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x80, "gal_map", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x100, "HYPERWARP", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x200, "computer", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x400, "shield_toggle", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }

}
