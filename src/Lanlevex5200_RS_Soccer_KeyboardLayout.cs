/*
 * Supplies the keyboard controls for another game: its constructor replaces the inherited
 * inputSources array with a keyboard joystick source tagged "5200_Joystick" and ten digital
 * buttons. Each button holds a unique power-of-two value, a label, a second string, the shared
 * EMULATOR_BUTTON_TYPE_CONTROL type and the "5200KeypadButton" string.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Contributes nothing but the constructor; the inputSources field belongs to
/// UI_GameControlsLayout.
/// </summary>
public class Lanlevex5200_RS_Soccer_KeyboardLayout :
  UI_GameControlsLayout
{
  /// <summary>
  /// Because C# runs the base constructor first, the assignment here wins over any value it set.
  /// </summary>
  public Lanlevex5200_RS_Soccer_KeyboardLayout()
  {
    // No entry uses 5200_Half_Key_L. Apart from 64 and 32 on Paddle_Button and 1024 on
    // 5200_Start_L, every button takes 5200_Full_Key_L. 1048576 sits before 524288, so the entries
    // are not in value order.
    inputSources = new InputSource[]
    {
      new KeyboardToLanlevexJoystickInputSource(
        "5200_Joystick"
      ),
      new DigitalButtonInputSource(
        64,
        "lofted kick",
        "Paddle_Button",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        32,
        "ground kick",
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
        "low kick",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        256,
        "medium kick",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        512,
        "high kick",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2048,
        "switch player",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        1048576,
        "ground kick",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        524288,
        "select option",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2097152,
        "change option",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      )
    };
  }
}
