/*
 * Sets up the gamepad control layout for this 5200 tennis game through a 13-entry inputSources
 * array built in the constructor. Backhand (64) and forehand (32) lead, followed by the D-pad
 * setting (ID -3) and the highlight key (ID -4). The keypad entries follow with single-bit IDs,
 * the "5200KeypadButton" prefab and the control type.
 */
using UnityEngine;

public class Lanlevex5200_RS_Tennis_GamepadLayout : UI_GameControlsLayout
{    
    /// <summary>
    /// The only half-key sprite belongs to the 1048576 entry. It is placed right after the
    /// highlight key, ahead of the six court keys with lower IDs.
    /// </summary>
    public Lanlevex5200_RS_Tennis_GamepadLayout()
    {
        // The courts take 128, 256, 512, 2048, 4096 and 8192. For example, court 4 is 2048 = 1 <<
        // 11, because 1024 is skipped. The remaining two entries use 524288 and 2097152.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(64, "backhand", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32, "forehand", "Paddle_Button", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new Lanlevex5200DpadSetting("DURING PLAY IS", "Dpad", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),
            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key", 
                ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),
            new DigitalButtonInputSource(1048576, "# of players/lob", "5200_Half_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(128, "court 1", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "court 2", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "court 3", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2048, "court 4", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(4096, "court 5", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(8192, "court 6", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "automated", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "skill level", "5200_Full_Key_L", 
                ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
        };
    }
    
}
