/*
 * Lists this game's gamepad inputs. They are a console start button, a gamepad-driven horizontal
 * spinner shown with the icon_spinner icon, and a SERVE control button on bit 5 (value 32).
 */
using UnityEngine;

public class Avalanche_GamepadLayout : UI_GameControlsLayout {

    public Avalanche_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "icon_flat_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE" 
            ),
            new GamepadToHorizontalSpinnerSource(
                "icon_spinner"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "SERVE", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }

}
