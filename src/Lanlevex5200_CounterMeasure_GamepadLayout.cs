/*
 * Builds a 5200 layout of two paddle-icon buttons, a D-pad setting entry, the keypad highlight
 * entry and six keypad keys. The setting and the highlight are the only entries that are not
 * digital button sources.
 */
using UnityEngine;

public class Lanlevex5200_CounterMeasure_GamepadLayout : UI_GameControlsLayout
{
    /// <summary>
    /// The constructor only assigns inputSources, so every instance carries a fresh array with the
    /// same eleven entries.
    /// </summary>
    public Lanlevex5200_CounterMeasure_GamepadLayout()
    {
        // The two paddle buttons use 32 and 64, so each has its own value. The D-pad setting takes
        // a label key and icon but no value. "autotank" alone uses the 5200_Half_Key_L icon, and
        // every other key uses 5200_Full_Key_L.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32,"turn gun","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//DIGITALBUTTON,0
            new DigitalButtonInputSource(64,"fire","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//DIGITALBUTTON,1

            new Lanlevex5200DpadSetting("DURING PLAY IS","Dpad",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),//Fake Hardware Settings

            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(128,"L","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,128
            new DigitalButtonInputSource(256,"E","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,256
            new DigitalButtonInputSource(512,"O","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,512
            new DigitalButtonInputSource(524288,"1-2 players","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,524288
            new DigitalButtonInputSource(1048576,"autotank","5200_Half_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,1048576
            new DigitalButtonInputSource(2097152,"skill level","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2097152
        };
    }
}
