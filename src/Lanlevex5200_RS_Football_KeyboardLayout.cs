/*
 * Defines the keyboard controls for a further game as a layout class whose constructor fills the
 * inherited inputSources array with a keyboard joystick source and eleven digital buttons. Each
 * button couples a unique power-of-two value with a label and a second string. The button type and
 * the "5200KeypadButton" string are the same throughout.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Has no members apart from the constructor that populates UI_GameControlsLayout's inputSources.
/// </summary>
public class Lanlevex5200_RS_Football_KeyboardLayout :
  UI_GameControlsLayout
{
  /// <summary>
  /// The base constructor has already run when this body executes, so the array built here
  /// overwrites any earlier value.
  /// </summary>
  public Lanlevex5200_RS_Football_KeyboardLayout()
  {
    // The values are 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 524288 and 2097152. Nothing
    // from 16384 through 262144 is used, and neither is 1048576. Only 524288 and 2097152 take
    // 5200_Half_Key_L.
    inputSources = new InputSource[]
    {
      new KeyboardToLanlevexJoystickInputSource(
        "5200_Joystick"
      ),
      new DigitalButtonInputSource(
        64,
        "upper fire",
        "Paddle_Button",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        32,
        "lower fire",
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
        128,
        "1",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        256,
        "2",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        512,
        "3",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2048,
        "4",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        4096,
        "5",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        8192,
        "6",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        524288,
        "2 players/practice",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2097152,
        "regulation/short game",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      )
    };
  }
}
