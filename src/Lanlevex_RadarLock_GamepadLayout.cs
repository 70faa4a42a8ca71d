/*
 * Lists a keyboard-to-joystick source, a FIRE control on bit 5, and four extra control buttons
 * shown with the Keypad_Button icon.
 */
using UnityEngine;

public class Lanlevex_RadarLock_GamepadLayout : UI_GameControlsLayout {

    public Lanlevex_RadarLock_GamepadLayout() {
        // The extras are written in hex and continue the bit sequence after FIRE (0x20). GUIDED is
        // 0x40 (bit 6), MACHINE_GUN 0x80 (bit 7), PROXIMITY 0x100 (bit 8) and THRUST 0x200 (bit
        // 9). The trailing comma after the last entry is legal in a C# array initializer.
        inputSources = new InputSource[] {
            new KeyboardToLanlevexJoystickInputSource(
                "Joystick"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "2600_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x40, "GUIDED", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x80, "MACHINE_GUN", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x100, "PROXIMITY", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x200, "THRUST", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),

        };

    }

}
