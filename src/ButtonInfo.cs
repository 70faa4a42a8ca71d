/*
 * Describes one default control entry of a game, built either with an abstract gamepad button ID
 * or with a set of keyboard keys. The first constructor fills gamepad data and leaves keyboardKey
 * unset. The second copies the keys, sets defaultAbstractControlButtonID to 0 and derives
 * useMouseInput from the button type.
 */
using UnityEngine;

public class ButtonInfo
{
  public const int EMULATOR_ANALOG_TRACKBALL_STICK_GYRO = -1;
  public const int EMULATOR_SECONDARY_ANALOG_TRACKBALL_STICK_GYRO = -2;
  public const int EMULATOR_LANLEVEX_5200_DPAD_SETTING = -3;
  public const int EMULATOR_LANLEVEX_5200_HIGHLIGHT_KEY = -4;
  public const int EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY_SETTING = -5;

  public enum EmulatorButtonType
  {
    EMULATOR_BUTTON_TYPE_CONSOLE,
    EMULATOR_BUTTON_TYPE_CONTROL,
    EMULATOR_BUTTON_USE_MOUSE_INPUT,
    EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING,
    EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY,
    EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY
  };

  public bool keyboardConfiguraiton;
  public bool Remappable;
  public int emulatorButtonID;
  public string buttonLabel;
  public uint defaultAbstractControlButtonID;
  public InputType inputType;
  public EmulatorButtonType emulatorButtonType;
  public KeyCode[] keyboardKey;
  public bool useMouseInput;
  public bool supportsFollowMouse;
  public bool singeInput;
  public bool supportsAbsoluteOnly;

  /// <summary>
  /// Gamepad form: buttons default to control type and remappable, keyboardKey stays null, and
  /// useMouseInput stays false.
  /// </summary>
  public ButtonInfo (int emulator_buttonID, string label, uint abstract_buttonID, InputType input_type, EmulatorButtonType emulator_button_type = EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, bool _remappable = true, bool absoulte_analog_only = false)
  {
    emulatorButtonID = emulator_buttonID;
    buttonLabel = label;
    defaultAbstractControlButtonID = abstract_buttonID;
    inputType = input_type;
    keyboardConfiguraiton = false;
    Remappable = _remappable;
    emulatorButtonType = emulator_button_type;
    supportsAbsoluteOnly = absoulte_analog_only;
  }

  public ButtonInfo (bool keyboard_configuration, bool remappable, int emulator_buttonID, string label, KeyCode[] key_code, InputType input_type, EmulatorButtonType emulator_button_type = EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, bool supports_follow_mouse = false)
  {
    keyboardConfiguraiton = keyboard_configuration;
    Remappable = remappable;
    emulatorButtonID = emulator_buttonID;
    buttonLabel = label;

    // Copies the keys into a new array, so later changes to the caller's array leave this entry
    // unchanged; key_code must not be null.
    int key_count = key_code.Length;
    keyboardKey = new KeyCode[key_count];

    for( int i = 0; i < key_code.Length; ++i )
    {
        keyboardKey[i] = key_code[i];
    }
    inputType = input_type;
    // Keyboard entries carry no abstract gamepad ID.
    defaultAbstractControlButtonID = 0;
    // Mouse input is enabled exactly when the entry is a mouse-input button.
    useMouseInput = emulator_button_type == EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT;
    emulatorButtonType = emulator_button_type;
    supportsFollowMouse = supports_follow_mouse;
    supportsAbsoluteOnly = false;
  }
};
