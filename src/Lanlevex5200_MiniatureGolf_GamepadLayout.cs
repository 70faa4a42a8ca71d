/*
 * Builds a 5200 layout driven entirely from the keypad, with no fire button. It has the highlight
 * entry, nine putt-strength keys and two rotation keys.
 */
using UnityEngine;

/// <summary>
/// Unlike most 5200 layouts in this set, the array opens with the highlight entry instead of a
/// paddle-icon button.
/// </summary>
public class Lanlevex5200_MiniatureGolf_GamepadLayout : UI_GameControlsLayout
{
    /// <summary>
    /// The constructor only fills the inherited array. No game-specific state is kept beyond these
    /// eleven entries.
    /// </summary>
    public Lanlevex5200_MiniatureGolf_GamepadLayout()
    {
        // Strengths 1 to 9 follow the same value run as the MissileCommand digits: 128, 256, 512,
        // 2048, 4096, 8192, 32768, 65536, 131072. Both runs skip 1024 and 16384. Strengths 1 and 2
        // double as one- and two-player start and are the only keys with the 5200_Half_Key_L icon.
        // Counterclockwise (524288) and clockwise (2097152) leave 1048576 unused.
        inputSources = new InputSource[]
        {
            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(128,"put strength 1/1-player start","5200_Half_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,128
            new DigitalButtonInputSource(256,"put strength 2/2-player start","5200_Half_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,256
            new DigitalButtonInputSource(512,"put strength 3","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,512
            new DigitalButtonInputSource(2048,"put strength 4","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2048
            new DigitalButtonInputSource(4096,"put strength 5","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,4096
            new DigitalButtonInputSource(8192,"put strength 6","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,8192
            new DigitalButtonInputSource(32768,"put strength 7","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,32768
            new DigitalButtonInputSource(65536,"put strength 8","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,65536
            new DigitalButtonInputSource(131072,"put strength 9","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,131072
            new DigitalButtonInputSource(524288,"counterclockwise","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,524288
            new DigitalButtonInputSource(2097152,"clockwise","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2097152
        };
    }
}
