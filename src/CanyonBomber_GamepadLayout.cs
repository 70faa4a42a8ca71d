/*
 * Gives this game a two-entry gamepad layout: a console start button on bit 2 (value 4) and a
 * control button labelled Fire on bit 5 (value 32).
 */
using UnityEngine;

public class CanyonBomber_GamepadLayout : UI_GameControlsLayout {

    public CanyonBomber_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "Fire", "icon_flat_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }

}
