/*
 * Builds a 5200 baseball layout with two paddle-icon buttons, the D-pad setting, the keypad
 * highlight entry and twelve keypad keys. Nine of the keys form a 3-by-3 pitch grid and three are
 * game options.
 */
using UnityEngine;

/// <summary>
/// All fourteen digital entries carry the 5200KeypadButton tag. The D-pad setting and the highlight
/// entry use their own button types.
/// </summary>
public class Lanlevex5200_RS_Baseball_GamepadLayout : UI_GameControlsLayout
{
    /// <summary>
    /// Only the inherited array is set. Nothing here reads the values, so their use lies with
    /// whatever consumes inputSources.
    /// </summary>
    public Lanlevex5200_RS_Baseball_GamepadLayout()
    {
        // "throw" (64) is listed before "switch player" (32), against ascending value order. The
        // pitch keys go by row: high is 128/256/512, med is 2048/4096/8192 and low is
        // 32768/65536/131072, each row in curve, change-up, fast ball order. "options/voice"
        // (1048576) is the only half-key icon.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(64,"throw","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//DIGITALBUTTON,0
            new DigitalButtonInputSource(32,"switch player","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//DIGITALBUTTON,1

            new Lanlevex5200DpadSetting("DURING PLAY IS","Dpad",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),//Fake Hardware Settings

            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(128,"curve high","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,128
            new DigitalButtonInputSource(256,"change-up high","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,256
            new DigitalButtonInputSource(512,"fast ball high","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,512
            new DigitalButtonInputSource(2048,"curve med","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2048
            new DigitalButtonInputSource(4096,"change-up med","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,4096
            new DigitalButtonInputSource(8192,"fast ball med","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,8192
            new DigitalButtonInputSource(32768,"curve low","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,32768
            new DigitalButtonInputSource(65536,"change-up low","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,65536
            new DigitalButtonInputSource(131072,"fast ball low","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,131072
            new DigitalButtonInputSource(524288,"no wind up/vistor skill","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,524288
            new DigitalButtonInputSource(1048576,"options/voice","5200_Half_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,1048576
            new DigitalButtonInputSource(2097152,"home skill/wind up","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2097152
        };
    }
}
