/*
 * Lists the inputs for a 5200-keypad layout: a fire button, one keypad highlight entry and four
 * keypad keys. Every digital entry carries the 5200KeypadButton tag instead of "NONE".
 */
using UnityEngine;

public class Lanlevex5200_Asteroids_GamepadLayout : UI_GameControlsLayout
{
    public Lanlevex5200_Asteroids_GamepadLayout()
    {
        // The highlight entry is its own type, with value -4 and a dedicated button type. The
        // keypad keys use single-bit values from 128 up to 2097152 (2 to the 21st), each distinct,
        // so a key can be found by value.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32,"FIRE","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,FIRE
            new Lanlevex5200HighlightKey(-4, "press_key","5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(128,"bounce on/off","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,128
            new DigitalButtonInputSource(512,"fast/slow","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,512
            new DigitalButtonInputSource(524288,"defense select","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,524288
            new DigitalButtonInputSource(2097152,"game select","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2097152
        };
    }
}
