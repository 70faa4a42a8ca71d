/*
 * Same fire and highlight entries as the other 5200 layouts, followed by two keypad keys tagged
 * 5200KeypadButton.
 */
using UnityEngine;

public class Lanlevex5200_Centipede_GamepadLayout : UI_GameControlsLayout
{
    public Lanlevex5200_Centipede_GamepadLayout()
    {
        // Here "game select" is 2097152 and "1-2 players" is 524288. Labels are bound to values
        // per layout, so the same label can carry a different value elsewhere.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32,"FIRE","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,FIRE
            new Lanlevex5200HighlightKey(-4, "press_key","5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(524288,"1-2 players","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,524288
            new DigitalButtonInputSource(2097152,"game select","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2097152
        };
    }
}
