/*
 * Sets up the gamepad control layout for this 5200 soccer game by assigning an 11-entry
 * inputSources array in the constructor. After the two kick buttons come the D-pad setting (ID -3)
 * and the highlight key (ID -4), followed by seven keypad entries with single-bit IDs and the
 * "5200KeypadButton" prefab. All keypad entries here use the full-key sprite.
 */
using UnityEngine;

public class Lanlevex5200_RS_Soccer_GamepadLayout : UI_GameControlsLayout
{    
    /// <summary>
    /// The label "ground kick" appears twice, once with ID 32 and once with ID 1048576. A lookup by
    /// label rather than by ID would therefore match two entries.
    /// </summary>
    public Lanlevex5200_RS_Soccer_GamepadLayout()
    {
        // The 1048576 entry is listed before 524288, so the array does not run in ascending ID
        // order. Besides the paddle IDs, the IDs used are 128, 256, 512, 2048, 524288, 1048576 and
        // 2097152.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(64, "lofted kick", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32, "ground kick", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new Lanlevex5200DpadSetting("DURING PLAY IS", "Dpad", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),
            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),
            new DigitalButtonInputSource(128, "low kick", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "medium kick", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "high kick", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2048, "switch player", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1048576, "ground kick", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "select option", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "change option", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
        };
    }
    
}
