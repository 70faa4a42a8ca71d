/*
 * Combines a keyboard-to-joystick source with two control buttons that both use the 2600_Button
 * icon: FIRE on bit 5 (0x20) and STATUS ON/OFF on 0x40 (bit 6).
 */
using UnityEngine;

public class SecretQuest_GamepadLayout: UI_GameControlsLayout {
    public SecretQuest_GamepadLayout() {
        inputSources = new InputSource[] {
            new KeyboardToLanlevexJoystickInputSource(
                "Joystick"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "2600_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)0x40, "STATUS ON/OFF", "2600_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )

        };

    }
}
