/*
 * Builds a short control set for one game: after the keyboard joystick source it adds a
 * Lanlevex5200SensitivitySetting and four digital buttons to the inherited inputSources array,
 * replacing any value the base constructor set.
 */
using UnityEngine;
using UnityEngine.UI;


public class Lanlevex5200_SuperBreakout_KeyboardLayout :
  UI_GameControlsLayout
{
  public Lanlevex5200_SuperBreakout_KeyboardLayout()
  {
    // The sensitivity entry is the only one across these layouts that uses
    // EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY rather than EMULATOR_BUTTON_TYPE_CONTROL. The
    // buttons use 32, 1024, 524288 and 2097152, and no entry has 64.
    inputSources = new InputSource[]
    {
      new KeyboardToLanlevexJoystickInputSource(
        "5200_Joystick"
      ),
      new Lanlevex5200SensitivitySetting(
        "SENSITIVITY",
        "Trackball",
        ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY
      ),
      new DigitalButtonInputSource(
        32,
        "serve",
        "Paddle_Button",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        1024,
        "start_caps",
        "5200_Start_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        524288,
        "1-4 players",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2097152,
        "game select",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      )
    };
  }
}
