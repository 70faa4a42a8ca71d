/*
 * Builds a five-entry gamepad layout for this 5200 game in the constructor. It holds the serve
 * button (32), a sensitivity setting where the other 5200 layouts place the D-pad setting, the
 * highlight key (ID -4) and two keypad keys.
 */
using UnityEngine;

public class Lanlevex5200_SuperBreakout_GamepadLayout : UI_GameControlsLayout
{    
    /// <summary>
    /// The sensitivity entry takes its fixed ID -5 and its "5200SensitivityBar" prefab from
    /// Lanlevex5200SensitivitySetting, and it uses the "Trackball" sprite.
    /// </summary>
    public Lanlevex5200_SuperBreakout_GamepadLayout()
    {
        // There are no numbered keypad keys; the only keypad IDs are 524288 (1 << 19) and 2097152
        // (1 << 21).
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32, "serve", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new Lanlevex5200SensitivitySetting("SENSITIVITY", "Trackball", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY),
            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),
            new DigitalButtonInputSource(524288, "1-4 players", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "game select", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),        
        };
    }
    
}
