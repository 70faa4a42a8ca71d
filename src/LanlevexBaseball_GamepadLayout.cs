/*
 * Lays out this game's gamepad controls. They are a console start button, a gamepad-to-trackball
 * source, a main control button on bit 5, an Add Inning button on bit 6, and four numbered
 * controls on high bits.
 */
using UnityEngine;

public class LanlevexBaseball_GamepadLayout : UI_GameControlsLayout {

    public LanlevexBaseball_GamepadLayout() {
        // The four numbered controls use bits 24 to 27, which are far from the low bits of the
        // other entries. Traced: 1<<24 = 16777216 and 1<<27 = 134217728, both still positive in a
        // 32-bit int because bit 31 is the sign bit.
        inputSources = new InputSource[] {
            new DigitalButtonInputSource(
                (int)1<<2, "1P START", "icon_silver_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE, "NONE"
            ),
            new GamepadToTrackballInputSource(
                "icon_black_trackball"
            ),
            new DigitalButtonInputSource(
                (int)1<<5, "baseball_button", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<6, "Add Inning", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<24, "Baseball1", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<25, "Baseball2", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<26, "Baseball3", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            ),
            new DigitalButtonInputSource(
                (int)1<<27, "Baseball4", "icon_arcade_button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "NONE"
            )
            
        };

    }

}
