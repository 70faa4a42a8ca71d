/*
 * Provides this game's gamepad layout. It has a console start button on bit 2, a
 * gamepad-to-trackball source with the icon_black_trackball icon, and one Action control on bit 5
 * (value 32).
 */
using UnityEngine;

public class LanlevexBasketball_GamepadLayout : UI_GameControlsLayout {

    public LanlevexBasketball_GamepadLayout() {
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"
            ),
            new GamepadToTrackballInputSource(
                "icon_black_trackball"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "Action", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
        };

    }

}
