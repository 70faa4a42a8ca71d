/*
 * Sets up the keyboard controls for another game through one layout class whose constructor
 * assigns the inherited inputSources array. It holds a keyboard-to-joystick source tagged
 * "5200_Joystick", then fifteen DigitalButtonInputSource entries. Every button uses
 * EMULATOR_BUTTON_TYPE_CONTROL and "5200KeypadButton"; they differ only in their power-of-two
 * value, label and second string.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Carries no members beyond the constructor; the base class UI_GameControlsLayout holds the
/// inputSources field that it fills.
/// </summary>
public class Lanlevex5200_RS_Basketball_KeyboardLayout :
  UI_GameControlsLayout
{
  /// <summary>
  /// Runs after the base constructor, so whatever inputSources held before is overwritten, and a
  /// new array is allocated per instance rather than shared.
  /// </summary>
  public Lanlevex5200_RS_Basketball_KeyboardLayout()
  {
    // Here 32 comes before 64, the reverse of several sibling layouts, yet both use Paddle_Button.
    // The value set matches the baseball layout's fifteen, but the second string alternates. 128,
    // 256, 512, 4096, 65536 and 1048576 take 5200_Half_Key_L, while 2048, 8192, 32768, 131072,
    // 524288 and 2097152 take 5200_Full_Key_L; start at 1024 keeps 5200_Start_L.
    inputSources = new InputSource[]
    {
      new KeyboardToLanlevexJoystickInputSource(
        "5200_Joystick"
      ),
      new DigitalButtonInputSource(
        32,
        "throw",
        "Paddle_Button",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        64,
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
        "basketball_1",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        256,
        "basketball_2",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        512,
        "basketball_3",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2048,
        "basketball_4",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        4096,
        "basketball_5",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        8192,
        "basketball_6",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        32768,
        "basketball_7",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        65536,
        "basketball_8",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        131072,
        "basketball_9",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        524288,
        "1-2 players",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        1048576,
        "basketball_0",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2097152,
        "basketball_#",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      )
    };
  }
}
