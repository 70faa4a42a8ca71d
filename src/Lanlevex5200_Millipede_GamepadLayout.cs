/*
 * Minimal 5200 layout: a fire button, the keypad highlight entry and a single "1-2 players" key.
 */
using UnityEngine;

public class Lanlevex5200_Millipede_GamepadLayout : UI_GameControlsLayout
{
    public Lanlevex5200_Millipede_GamepadLayout()
    {
        // "1-2 players" is 2097152 here but 524288 in the Centipede layout, so the value for a
        // label comes from each game's own list.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32,"FIRE","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,FIRE
            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(2097152,"1-2 players","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2097152
        };
    }
}
