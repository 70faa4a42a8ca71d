/*
 * Defines the keyboard controls for one game as a layout class whose constructor assigns the
 * inherited inputSources array. The array holds a keyboard joystick source tagged "5200_Joystick"
 * followed by fourteen digital buttons. Each button pairs a distinct power-of-two value with a
 * label and a second string, and all share EMULATOR_BUTTON_TYPE_CONTROL and "5200KeypadButton".
 * Unlike most sibling layouts, only one entry uses Paddle_Button.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Has no fields or methods besides the constructor; the array it builds is its whole contribution
/// to UI_GameControlsLayout.
/// </summary>
public class Lanlevex5200_StarRaiders_KeyboardLayout :
  UI_GameControlsLayout
{
  /// <summary>
  /// The base constructor runs first, so the array assigned here overrides anything set earlier,
  /// and a fresh array is created for each instance.
  /// </summary>
  public Lanlevex5200_StarRaiders_KeyboardLayout()
  {
    // Value 64 does not appear, which leaves 32 as the single Paddle_Button entry. Of the twelve
    // entries after the start entry, eleven use 5200_Half_Key_L and only 524288 uses
    // 5200_Full_Key_L, the reverse of most sibling layouts. As in the other layouts here, the
    // values skip 16384 (2^14) and 262144 (2^18).
    inputSources = new InputSource[]
    {
      new KeyboardToLanlevexJoystickInputSource(
        "5200_Joystick"
      ),
      new DigitalButtonInputSource(
        32,
        "fire",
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
        "fore view/speed 1",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        256,
        "aft view/speed 2",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        512,
        "scan/speed 3",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2048,
        "galactic chart/speed 4",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        4096,
        "tracking/speed 5",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        8192,
        "shields/speed 6",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        32768,
        "attack/speed 7",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        65536,
        "hyperspace/speed 8",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        131072,
        "manual/speed 9",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        524288,
        "speed mode",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        1048576,
        "abort/speed 0",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2097152,
        "game select/control mode",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      )
    };
  }
}
