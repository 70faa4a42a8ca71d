/*
 * Builds a 5200 layout with a roll/end-turn button, the D-pad setting, the keypad highlight entry
 * and eleven keypad keys for digits and doubling actions.
 */
using UnityEngine;

/// <summary>
/// All thirteen digital entries carry the 5200KeypadButton tag. The two non-digital entries take a
/// button type of their own in place of a value.
/// </summary>
public class Lanlevex5200_MicroGammon_GamepadLayout : UI_GameControlsLayout
{
    /// <summary>
    /// The constructor does nothing except build the array, so the entry order written below is the
    /// only order the layout holds.
    /// </summary>
    public Lanlevex5200_MicroGammon_GamepadLayout()
    {
        // Key values double from one entry to the next but skip some bits. Digits 1 to 3 are 128,
        // 256 and 512, then 4 jumps to 2048 (1024 unused), 6 is 8192 and "accept double" jumps to
        // 32768 (16384 unused). After 131072 the next value is 524288, skipping 262144, and
        // 1048576 is not used at all. "iq select/redo" alone uses the half-key icon.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32,"roll end turn","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,32

            new Lanlevex5200DpadSetting("DURING PLAY IS","Dpad",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),//Fake Hardware Settings

            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(128,"1","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,128
            new DigitalButtonInputSource(256,"2","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,256
            new DigitalButtonInputSource(512,"3","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,512
            new DigitalButtonInputSource(2048,"4","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2048
            new DigitalButtonInputSource(4096,"5","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,4096
            new DigitalButtonInputSource(8192,"6","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,8192
            new DigitalButtonInputSource(32768,"accept double","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,32768
            new DigitalButtonInputSource(65536,"double_cube","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,65536
            new DigitalButtonInputSource(131072,"decline double","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,131072
            new DigitalButtonInputSource(524288,"iq select/redo","5200_Half_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,524288
            new DigitalButtonInputSource(2097152,"toggle double","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2097152
        };
    }
}
