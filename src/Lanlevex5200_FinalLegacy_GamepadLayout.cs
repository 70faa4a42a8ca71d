/*
 * Lays out a 5200 game with one fire button, the D-pad setting entry, the keypad highlight entry
 * and three keypad keys, one of which is a pause key.
 */
using UnityEngine;

public class Lanlevex5200_FinalLegacy_GamepadLayout : UI_GameControlsLayout
{
    public Lanlevex5200_FinalLegacy_GamepadLayout()
    {
        // Pause (16384) is the only entry using the 5200_Pause_L icon. "game select" is 524288
        // here, while the Asteroids layout gives that label 2097152, so a label never fixes a
        // value across layouts.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32,"fire","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,32

            new Lanlevex5200DpadSetting("DURING PLAY IS","Dpad",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),//Fake Hardware Settings

            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(16384,"pause","5200_Pause_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,16384
            new DigitalButtonInputSource(524288,"game select","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,524288
            new DigitalButtonInputSource(1048576,"return","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,1048576
        };
    }
}
