/*
 * Gives this game a console start button, a gamepad-driven horizontal spinner, a FIRE_JUMP control
 * on bit 5 (value 32) and a SHIELD control on bit 6 (value 64). SHIELD is drawn with the
 * Alt_Button icon.
 */
using UnityEngine;

public class MajorHavoc_GamepadLayout : UI_GameControlsLayout {
    public MajorHavoc_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "Start_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToHorizontalSpinnerSource(
                "Spinner"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE_JUMP", "Arcade_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE" 
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "SHIELD", "Alt_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
            
        };

    }
}
