/*
 * Defines the gamepad control layout for this 5200 game as a 15-entry inputSources array assigned
 * in the constructor. There is a single paddle button (32, "fire") with no 64 entry, followed by
 * the D-pad setting (ID -3) and the highlight key (ID -4). Twelve keypad entries follow, each a
 * single-bit ID paired with the "5200KeypadButton" prefab. Most labels name two functions, such as
 * a view and a speed, on one key.
 */
using UnityEngine;

public class Lanlevex5200_StarRaiders_GamepadLayout : UI_GameControlsLayout
{    
    /// <summary>
    /// The nine "speed" keys run 128, 256, 512, 2048, 4096, 8192, 32768, 65536 and 131072, skipping
    /// 1024 and 16384. For example, speed 7 is 32768 = 1 &lt;&lt; 15.
    /// </summary>
    public Lanlevex5200_StarRaiders_GamepadLayout()
    {
        // The last three keypad entries are 524288, 1048576 and 2097152 (bits 19 to 21). Only
        // "speed mode" uses the full-key sprite; all other keypad entries use the half-key one.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32, "fire", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new Lanlevex5200DpadSetting("DURING PLAY IS", "Dpad", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),
            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),
            new DigitalButtonInputSource(128, "fore view/speed 1", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "aft view/speed 2", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "scan/speed 3", "5200_Half_Key_L",
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2048, "galactic chart/speed 4", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(4096, "tracking/speed 5", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(8192, "shields/speed 6", "5200_Half_Key_L",
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32768, "attack/speed 7", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(65536, "hyperspace/speed 8", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(131072, "manual/speed 9", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "speed mode", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1048576, "abort/speed 0", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "game select/control mode", "5200_Half_Key_L",
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
        };
    }
    
}
