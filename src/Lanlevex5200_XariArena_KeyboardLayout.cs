/*
 * Sets up the keyboard controls for one game through a layout class whose constructor fills the
 * inherited inputSources array with a keyboard-to-joystick source and fifteen digital buttons.
 * Each button pairs a unique power-of-two value with a label and a second string. Every one shares
 * EMULATOR_BUTTON_TYPE_CONTROL and the "5200KeypadButton" string.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Adds nothing but the constructor; UI_GameControlsLayout owns the inputSources field.
/// </summary>
public class Lanlevex5200_XariArena_KeyboardLayout :
  UI_GameControlsLayout
{
  /// <summary>
  /// Runs after the base constructor, so this array replaces any earlier inputSources value, and
  /// each instance is given its own array.
  /// </summary>
  public Lanlevex5200_XariArena_KeyboardLayout()
  {
    // The nine entries labelled "1" through "9" take, in order, 128, 256, 512, 2048, 4096, 8192,
    // 32768, 65536 and 131072, stepping over 1024 and 16384. So "3" holds 512 and "4" holds 2048,
    // with start's 1024 between them. Only 1048576 uses 5200_Half_Key_L, and 64 and 32 are the
    // Paddle_Button entries.
    inputSources = new InputSource[]
    {
      new KeyboardToLanlevexJoystickInputSource(
        "5200_Joystick"
      ),
      new DigitalButtonInputSource(
        64,
        "extinguish",
        "Paddle_Button",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        32,
        "reflect",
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
        32768,
        "7",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        65536,
        "8",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        131072,
        "9",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        524288,
        "p1 mode",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        1048576,
        "music/skip",
        "5200_Half_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      ),
      new DigitalButtonInputSource(
        2097152,
        "p2 mode",
        "5200_Full_Key_L",
        ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
        "5200KeypadButton"
      )
    };
  }
}
