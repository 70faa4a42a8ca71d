/*
 * Builds a gamepad control layout for this 5200 game by filling the inherited inputSources array
 * once, inside the constructor. The array starts with two paddle-button entries (32 "throw", 64
 * "switch player"). Next come the D-pad setting entry, which carries the fixed ID -3, and the
 * highlight key with ID -4. The rest are keypad entries whose IDs are single bits running from 128
 * up to 2097152. Every DigitalButtonInputSource here uses the control type and the
 * "5200KeypadButton" alt prefab.
 */
using UnityEngine;

/// <summary>
/// Adds no fields or methods of its own; the layout is entirely the data assigned in the
/// constructor.
/// </summary>
public class Lanlevex5200_RS_Basketball_GamepadLayout : UI_GameControlsLayout
{    
    /// <summary>
    /// The control type and the prefab are passed explicitly on each entry, even though the type
    /// equals the constructor default. Only the ID, the label and the half or full key sprite
    /// change from one keypad entry to the next.
    /// </summary>
    public Lanlevex5200_RS_Basketball_GamepadLayout()
    {
        // The keypad IDs skip 1024, 16384 and 262144 (bits 10, 14 and 18). For example,
        // basketball_3 is 512 (1 << 9) and basketball_4 is 2048 (1 << 11). The trailing comma
        // after the last entry adds no element, so the array holds 16 sources: 2 paddle buttons,
        // the setting, the highlight key and 12 keypad keys.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32, "throw", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(64, "switch player", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new Lanlevex5200DpadSetting("DURING PLAY IS", "Dpad", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),
            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),
            new DigitalButtonInputSource(128, "basketball_1", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "basketball_2", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "basketball_3", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2048, "basketball_4", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(4096, "basketball_5", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(8192, "basketball_6", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32768, "basketball_7", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(65536, "basketball_8", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(131072, "basketball_9", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "1-2 players", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1048576, "basketball_0", "5200_Half_Key_L",
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "basketball_#", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
        };
    }
    
}
