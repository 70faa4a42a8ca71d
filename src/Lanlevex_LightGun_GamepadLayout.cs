/*
 * Combines a faux light gun source, built with no arguments and so no icon name, with a FIRE
 * control on bit 5 (value 32) drawn with the Keypad_Button icon.
 */
using UnityEngine;

public class Lanlevex_LightGun_GamepadLayout : UI_GameControlsLayout {

    public Lanlevex_LightGun_GamepadLayout() {
        inputSources = new InputSource[] {
            new GamepadToFauxLightGunSource(
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "FIRE", "Keypad_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
            
        };

    }

}
