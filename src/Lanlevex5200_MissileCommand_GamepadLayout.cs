/*
 * Builds a 5200 layout with a fire button, an analog sensitivity setting shown with the Trackball
 * icon, the keypad highlight entry and twelve keypad keys.
 */
using UnityEngine;

/// <summary>
/// This is the only layout here with a Lanlevex5200SensitivitySetting, which takes a label key, an
/// icon and its own button type, but no value.
/// </summary>
public class Lanlevex5200_MissileCommand_GamepadLayout : UI_GameControlsLayout
{
    /// <summary>
    /// The constructor just assigns inputSources. All fifteen entries are created anew for each
    /// instance.
    /// </summary>
    public Lanlevex5200_MissileCommand_GamepadLayout()
    {
        // Digit keys 1 to 9 map to 128, 256, 512, 2048, 4096, 8192, 32768, 65536 and 131072, so
        // the bits for 1024 and 16384 are never used. For example, digit 4 is 2048, not 1024.
        // "8/practice" is the only key with the half-key icon. The last three keys take 524288,
        // 1048576 and 2097152, so every value in the list is distinct.
        inputSources = new InputSource[]
        {
            new DigitalButtonInputSource(32,"FIRE","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,FIRE

            new Lanlevex5200SensitivitySetting("SENSITIVITY","Trackball",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY),//Fake Hardware Settings

            new Lanlevex5200HighlightKey(-4, "press_key", "5200_Highlighted_Key",ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),//ARCADE components,Lanlevex5200HighlightKey

            new DigitalButtonInputSource(128,"1","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,128
            new DigitalButtonInputSource(256,"2","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,256
            new DigitalButtonInputSource(512,"3","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,512
            new DigitalButtonInputSource(2048,"4","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2048
            new DigitalButtonInputSource(4096,"5","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,4096
            new DigitalButtonInputSource(8192,"6","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,8192
            new DigitalButtonInputSource(32768,"7","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,32768
            new DigitalButtonInputSource(65536,"8/practice","5200_Half_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,65536
            new DigitalButtonInputSource(131072,"9","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,131072
            new DigitalButtonInputSource(524288,"1-2 players","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,524288
            new DigitalButtonInputSource(1048576,"bonus","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,1048576
            new DigitalButtonInputSource(2097152,"skip waves","5200_Full_Key_L",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"5200KeypadButton"),//CONTROL,2097152
        };
    }
}
