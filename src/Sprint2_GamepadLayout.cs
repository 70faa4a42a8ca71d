/*
 * Lists two console buttons, a GAS control, a gamepad-driven horizontal spinner and six gear
 * controls. Both console buttons use the Alt_Button icon.
 */
using UnityEngine;

public class Sprint2_GamepadLayout : UI_GameControlsLayout {
    public Sprint2_GamepadLayout() {
        // Bits repeat across types: TRACK_SELECT and gear_UP both use bit 0 (value 1), and they
        // differ only as console versus control. GAS is bit 5 (value 32) with the Analog_Button
        // icon. gear_DOWN is bit 1, and gear_1 to gear_4 take bits 6 to 9 (64, 128, 256, 512).
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new DigitalButtonInputSource(
                (int)1<<0, "TRACK_SELECT", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "GAS", "Analog_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new GamepadToHorizontalSpinnerSource(
                "Spinner"
            ),
            new DigitalButtonInputSource(
                (int)1<<0, "gear_UP", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE" 
            ),
            new DigitalButtonInputSource(
                (int)1<<1, "gear_DOWN", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE" 
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "gear_1", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<7, "gear_2", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<8, "gear_3", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<9, "gear_4", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
            
        };

    }
}
