/*
 * Defines the gamepad control layout for this 5200 game through a 16-entry inputSources array
 * assigned in the constructor. Two action buttons (64, 32) come first, then the D-pad setting (ID
 * -3) and the highlight key (ID -4). After those come nine numbered keys and three mode keys. Each
 * keypad entry has a single-bit ID, the control type and the "5200KeypadButton" prefab.
 */
using UnityEngine;

public class Lanlevex5200_XariArena_GamepadLayout : UI_GameControlsLayout
{    
    /// <summary>
    /// As in the football layout, the 64 entry comes before the 32 entry, so array order is not ID
    /// order.
    /// </summary>
    public Lanlevex5200_XariArena_GamepadLayout()
    {
        // The numbered keys 1 to 9 use 128, 256, 512, 2048, 4096, 8192, 32768, 65536 and 131072.
        // For example, key 9 is 131072 = 1 << 17. The final three entries use 524288, 1048576 and
        // 2097152, and only 1048576 takes the half-key sprite.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(64, "extinguish", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32, "reflect", "Paddle_Button", 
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
            new DigitalButtonInputSource(32768, "7", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(65536, "8", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(131072, "9", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "p1 mode", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1048576, "music/skip", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "p2 mode", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
        };
    }
    
}
