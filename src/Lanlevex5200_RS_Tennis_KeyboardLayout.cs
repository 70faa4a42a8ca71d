/*
 * Describes the keyboard controls for one more game: the constructor sets the inherited
 * inputSources array to a keyboard-driven joystick source plus twelve digital buttons. Every
 * button carries its own power-of-two value, a label and a second string. All of them share
 * EMULATOR_BUTTON_TYPE_CONTROL and the trailing "5200KeypadButton" string.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Declares no state of its own; UI_GameControlsLayout owns the inputSources field that the
/// constructor fills.
/// </summary>
public class Lanlevex5200_RS_Tennis_KeyboardLayout :
  UI_GameControlsLayout
{
  /// <summary>
  /// Runs after the base constructor, so this assignment replaces any earlier inputSources value,
  /// and each instance receives a separate array.
  /// </summary>
  public Lanlevex5200_RS_Tennis_KeyboardLayout()
  {
    // The values are 64, 32 and 1024, then six values from 128 to 8192 that leave out 1024, then
    // 524288, 1048576 and 2097152. 32768 through 131072 are not used. Only 1048576 takes
    // 5200_Half_Key_L, and 64 and 32 take Paddle_Button.
    inputSources = new InputSource[]
    {
      new KeyboardToLanlevexJoystickInputSource(
        "5200_Joystick"
      ),
      new DigitalButtonInputSource(
        64,
        "backhand",
        "Paddle_Button",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        32,
        "forehand",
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
        "court 1",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        256,
        "court 2",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        512,
        "court 3",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2048,
        "court 4",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        4096,
        "court 5",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        8192,
        "court 6",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        524288,
        "automated",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        1048576,
        "# of players/lob",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2097152,
        "skill level",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      )
    };
  }
}
