/*
 * Builds the keyboard control set for one game on the 5200-style target. A single layout class
 * does this in its constructor, filling the inherited inputSources array with one keyboard-driven
 * joystick source followed by fifteen digital buttons. Each button pairs a distinct power-of-two
 * value with a label string and a second string. That second string is one of Paddle_Button,
 * 5200_Start_L, 5200_Full_Key_L and 5200_Half_Key_L, while every button shares the same button
 * type and the trailing "5200KeypadButton" string.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Adds no fields or methods of its own; all it supplies to UI_GameControlsLayout is the array
/// built in the constructor.
/// </summary>
public class Lanlevex5200_RS_Baseball_KeyboardLayout :
  UI_GameControlsLayout
{
  /// <summary>
  /// The base constructor runs before this body, so the assignment below replaces any inputSources
  /// value set there, and each new instance gets its own freshly built array.
  /// </summary>
  public Lanlevex5200_RS_Baseball_KeyboardLayout()
  {
    // The values run from 32 (2^5) to 2097152 (2^21) with no repeats, skipping 16384 (2^14) and
    // 262144 (2^18). Because 64 is listed ahead of 32, array order does not follow value order.
    // Only 1048576 uses 5200_Half_Key_L, and only 64 and 32 use Paddle_Button.
    inputSources = new InputSource[]
    {
      new KeyboardToLanlevexJoystickInputSource(
        "5200_Joystick"
      ),
      new DigitalButtonInputSource(
        64,
        "throw",
        "Paddle_Button",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        32,
        "switch player",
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
        "curve high",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        256,
        "change-up high",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        512,
        "fast ball high",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2048,
        "curve med",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        4096,
        "change-up med",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        8192,
        "fast ball med",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        32768,
        "curve low",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        65536,
        "change-up low",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        131072,
        "fast ball low",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        524288,
        "no wind up/vistor skill",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        1048576,
        "options/voice",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2097152,
        "home skill/wind up",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      )
    };
  }
}
