/*
 * Defines the gamepad control layout for this 5200 football game by assigning a 12-entry
 * inputSources array in the constructor. The array holds two fire buttons, the D-pad setting (ID
 * -3), the highlight key (ID -4) and eight keypad entries whose IDs are single bits. Each keypad
 * entry shares the "5200KeypadButton" alt prefab and the control type.
 */
using UnityEngine;

public class Lanlevex5200_RS_Football_GamepadLayout : UI_GameControlsLayout
{    
    /// <summary>
    /// Array order does not follow ID order: "upper fire" with 64 comes before "lower fire" with
    /// 32. So anything that walks this array sees 64 first.
    /// </summary>
    public Lanlevex5200_RS_Football_GamepadLayout()
    {
        // The six numbered keys use 128, 256, 512, 2048, 4096 and 8192, skipping 1024. The two
        // half-key entries use 524288 (1 << 19) and 2097152 (1 << 21), leaving 1048576 unused in
        // this layout.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(64, "upper fire", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32, "lower fire", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new Lanlevex5200DpadSetting("DURING PLAY IS", "Dpad", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),
            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),
            new DigitalButtonInputSource(128, "1", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "2", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "3", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2048, "4", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(4096, "5", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(8192, "6", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "2 players/practice", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "regulation/short game", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
        };
    }
    
}
