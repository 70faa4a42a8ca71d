/*
 * Builds each player's per-game control mappings from the defaults that GameInfo holds for every
 * game. PlayerGameButtonMapping creates one GameButtonMapping per game index. That constructor
 * turns the game's gamepad, keyboard and mouse ButtonInfo arrays into GameSpecificButtonMapping
 * entries, then adjusts analog and mouse behaviour for specific games. GameSpecificButtonMapping
 * keeps both the default binding and the player's remapped one, and its two constructors serve
 * gamepad entries and key-based entries. The classes are serializable, and fields marked
 * NonSerialized are left out of serialization.
 */
using UnityEngine;

[System.Serializable]
public class GameSpecificButtonMapping
{
  public const int INVALID_AXIS_INDEX = -1;
  /// <summary>
  /// Starting analogSensitity, set by both constructors.
  /// </summary>
  public const float DEFAULT_SENSITIVITY = 0.50f;

  /// <summary>
  /// playerRemappedControls and the playerRemapped IDs hold the player's own binding, while the
  /// default fields are set by the constructors and not serialized.
  /// </summary>
  public bool playerRemappedControls;
  public uint playerRemappedAbstractButtonID;
  public int emulatorButtonID;
  public Controls.GamepadAnalogMultiAxisInput gamepadAnalogInputType;
  public KeyCode playerRemappedKeyID;
  public MouseFunctionality mouseFunctionality;
  public bool useMouseInputForAnalogInput;
  public float analogSensitity;
  public AnalogMovementFunctionality analogMovementType;
  [System.NonSerialized]
  public uint defaultAbstractButtonID;
  [System.NonSerialized]
  public KeyCode defaultKeyboardKeyID;
  [System.NonSerialized]
  public string buttonIDString;
  public ButtonInfo.EmulatorButtonType emulatorButtonType;
  [System.NonSerialized]
  public InputType inputType;

  /// <summary>
  /// Gamepad form: the remapped ID starts equal to the default abstract ID, no default key is set,
  /// and analog input is relative with the mouse acting as a trackball.
  /// </summary>
  public GameSpecificButtonMapping (bool player_remapped, uint abstract_button_id, int emulator_button_id, string button_id_string, Controls.GamepadAnalogMultiAxisInput analog_input_type, InputType input_type, ButtonInfo.EmulatorButtonType emulator_button_type)
  {
    playerRemappedControls = player_remapped;
    defaultAbstractButtonID = abstract_button_id;
    playerRemappedAbstractButtonID = abstract_button_id;
    emulatorButtonID = emulator_button_id;
    emulatorButtonType = emulator_button_type;
    buttonIDString = button_id_string;
    gamepadAnalogInputType = analog_input_type;
    inputType = input_type;
    useMouseInputForAnalogInput = false;
    analogSensitity = DEFAULT_SENSITIVITY;
    mouseFunctionality = MouseFunctionality.MouseAsTrakBall;
    defaultKeyboardKeyID = (KeyCode)0;
    analogMovementType = AnalogMovementFunctionality.AnalogMovementRelative;
  }

  /// <summary>
  /// Key-based form, used for keyboard and mouse entries: it binds no abstract gamepad button and
  /// chooses a default key for player_id.
  /// </summary>
  public GameSpecificButtonMapping (int player_id, bool player_remapped, int emulator_button_id, string button_id_string, Controls.GamepadAnalogMultiAxisInput analog_input_type, InputType input_type, KeyCode[] key_code, ButtonInfo.EmulatorButtonType emulator_button_type)
  {
    playerRemappedControls = player_remapped;
    defaultAbstractButtonID = 0;
    playerRemappedAbstractButtonID = 0;
    emulatorButtonID = emulator_button_id;
    emulatorButtonType = emulator_button_type;
    buttonIDString = button_id_string;
    gamepadAnalogInputType = analog_input_type;
    inputType = input_type;

    // Console-type buttons always take the first key, whatever the player, so key_code must hold
    // at least one key here.
    if ( emulator_button_type == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE )
        defaultKeyboardKeyID = key_code[0];
    else
    {
        if( key_code != null )
        {
            // A single key is shared by every player. With several keys, each player takes its own
            // by index, falling back to the first: with keys {A, B}, player 1 gets B and player 2
            // gets A. With a null key_code the default key stays 0.
            if( key_code.Length == 1 )
                defaultKeyboardKeyID = key_code[0];
            else if( key_code.Length > player_id )
                defaultKeyboardKeyID = key_code[player_id];
            else
            {
                defaultKeyboardKeyID = key_code[0];
            }
        }
    }

    playerRemappedKeyID = (KeyCode)0;

    // Only player 0 starts with the mouse driving analog input.
    if (player_id == 0)
    {
      useMouseInputForAnalogInput = true;
    }
    else
    {
      useMouseInputForAnalogInput = false;
    }

    // Light gun inputs follow the mouse position; every other type uses the mouse as a trackball.
    if (input_type == InputType.InputType_Lanlevex_Light_Gun)
        mouseFunctionality = MouseFunctionality.MousePositionRelative;
    else
        mouseFunctionality = MouseFunctionality.MouseAsTrakBall;
    analogSensitity = DEFAULT_SENSITIVITY;
    analogMovementType = AnalogMovementFunctionality.AnalogMovementRelative;
  }
}

[System.Serializable]
public class GameButtonMapping
{
  /// <summary>
  /// Each array stays null when GameInfo has no defaults of that kind for the game.
  /// </summary>
  public GameSpecificButtonMapping[] gamepadButtonMappings;
  public GameSpecificButtonMapping[] keyboardButtonMappings;
  public GameSpecificButtonMapping[] mouseButtonMappings;

  public GameButtonMapping(int game_id, int player_id)
  {
    // Defaults come from GameInfo, and GetGameByID must return a game for every id passed in.
    ButtonInfo[] default_button_mappings = GameInfo.GetGameByID(game_id).gamePadConfigButtonInfo;

    // Keyboard and mouse mappings are built inside this block too, so a game without gamepad
    // defaults gets no mappings of any kind.
    if (default_button_mappings != null)
    {
      int buttonCount = default_button_mappings.Length;
      gamepadButtonMappings = new GameSpecificButtonMapping[buttonCount];

      for (int i = 0; i < buttonCount; i++)
      {
        // The analog input types listed below map to the left thumb stick; any type not listed
        // keeps InvalidDevice.
        Controls.GamepadAnalogMultiAxisInput input_axis = Controls.GamepadAnalogMultiAxisInput.InvalidDevice;

        switch (default_button_mappings[i].inputType)
        {
          case InputType.InputType_Arcade_Trackball:
            input_axis = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
            break;
          case InputType.InputType_Arcade_Analog_Joystick:
            input_axis = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
            break;
          case InputType.InputType_Arcade_Spinner:
            input_axis = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
            break;
          case InputType.InputType_Lanlevex_Paddle:
            input_axis = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
            break;
          case InputType.InputType_Lanlevex_Light_Gun:
            input_axis = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
            break;
          case InputType.InputType_Arcade_Wheel:
            input_axis = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
            break;
          case InputType.InputType_Arcade_Analog_Button:
            // Analog buttons pick a trigger by abstract ID: 1024 maps to the left trigger, 2048 to
            // the right, and any other ID leaves InvalidDevice.
            if( default_button_mappings[i].defaultAbstractControlButtonID == 1024u )
            {
              input_axis = Controls.GamepadAnalogMultiAxisInput.LeftTrigger;
            }
            if( default_button_mappings[i].defaultAbstractControlButtonID == 2048u )
            {
              input_axis = Controls.GamepadAnalogMultiAxisInput.RightTrigger;
            }
            break;
        }

        // Gamepad mappings start out not remapped, with the ButtonInfo label as buttonIDString.
        gamepadButtonMappings[i] = new GameSpecificButtonMapping (false, default_button_mappings[i].defaultAbstractControlButtonID,
                                                                   default_button_mappings[i].emulatorButtonID,
                                                                   default_button_mappings[i].buttonLabel,
                                                                   input_axis,
                                                                   default_button_mappings[i].inputType,
                                                                   default_button_mappings[i].emulatorButtonType);
        ButtonInfo default_button_mapping = default_button_mappings[i];
        // Entries that accept only absolute analog input switch from relative to absolute
        // movement.
        if (default_button_mapping.supportsAbsoluteOnly == true)
          gamepadButtonMappings[i].analogMovementType = AnalogMovementFunctionality.AnalogMovementAbsolute;

        // One game, checked by both id and item name, gets absolute analog movement on every
        // gamepad entry.
        if (game_id == GameInfo.GAMEID_LUNARLANDER && 
              GameInfo.GetGameByID (game_id).itemName == "Lunar Lander")
        { 
          gamepadButtonMappings[i].analogMovementType = AnalogMovementFunctionality.AnalogMovementAbsolute;
        }

        // For the d-pad setting entry the abstract ID is reused as a mode: 0 selects keypad and 1
        // selects joystick behaviour, and other values keep the movement type set above.
        if( default_button_mapping.emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING )
        {
            switch( default_button_mapping.defaultAbstractControlButtonID )
            {
                case 0:
                 gamepadButtonMappings[i].analogMovementType = AnalogMovementFunctionality.LANLEVEX_5200_DPAD_KEYPAD;
                break;

                case 1:
                 gamepadButtonMappings[i].analogMovementType = AnalogMovementFunctionality.LANLEVEX_5200_DPAD_JOYSTICK;
                break;
            }
        }
      }

      // Keyboard entries use the key-based constructor with no analog axis, so each gets a default
      // key for player_id.
      ButtonInfo[] default_keyboard_button_mappings = GameInfo.GetGameByID(game_id).keyboardConfigButtonInfo;

      if (default_keyboard_button_mappings != null)
      {
        buttonCount = default_keyboard_button_mappings.Length;
        keyboardButtonMappings = new GameSpecificButtonMapping[buttonCount];

        for (int i = 0; i < buttonCount; i++)
        {
          keyboardButtonMappings[i] = new GameSpecificButtonMapping (player_id, false,
                                                                    default_keyboard_button_mappings[i].emulatorButtonID,
                                                                    default_keyboard_button_mappings[i].buttonLabel,
                                                                    Controls.GamepadAnalogMultiAxisInput.InvalidDevice,
                                                                    default_keyboard_button_mappings[i].inputType,
                                                                    default_keyboard_button_mappings[i].keyboardKey,
                                                                    default_keyboard_button_mappings[i].emulatorButtonType);
        }
      }

      // Mouse entries get the same key-based construction, but with the left thumb stick as their
      // analog axis.
      ButtonInfo[] default_mouse_button_mappings = GameInfo.GetGameByID(game_id).mouseConfigButtonInfo;

      if (default_mouse_button_mappings != null)
      {
        buttonCount = default_mouse_button_mappings.Length;
        mouseButtonMappings = new GameSpecificButtonMapping[buttonCount];

        for (int i = 0; i < buttonCount; i++)
        {
          mouseButtonMappings[i] = new GameSpecificButtonMapping (player_id, false,
                                                                  default_mouse_button_mappings[i].emulatorButtonID,
                                                                  default_mouse_button_mappings[i].buttonLabel,
                                                                  Controls.GamepadAnalogMultiAxisInput.LeftThumbStick,
                                                                  default_mouse_button_mappings[i].inputType,
                                                                  default_mouse_button_mappings[i].keyboardKey,
                                                                  default_mouse_button_mappings[i].emulatorButtonType);
        }
        // Each game in this list is matched by both id and item name. For those games, every
        // mouse-input entry follows the mouse position instead of acting as a trackball.
        bool bIsSpiderFire = (game_id == GameInfo.GAMEID_CENTIPEDE && GameInfo.GetGameByID(game_id).itemName == "Centipede") ||
                             (game_id == GameInfo.GAMEID_MILLIPEDE && GameInfo.GetGameByID(game_id).itemName == "Millipede") ||
                             (game_id == GameInfo.GAMEID_MISSILECOMMAND && GameInfo.GetGameByID(game_id).itemName == "Missile Command") ||
                             (game_id == GameInfo.GAMEID_LUNARLANDER && GameInfo.GetGameByID(game_id).itemName == "Lunar Lander") ||
                             (game_id == 141 && GameInfo.GetGameByID(game_id).itemName == "Missile Command") ||
                             (game_id == 148 && GameInfo.GetGameByID(game_id).itemName == "Super Breakout") ||
                             (game_id == GameInfo.GAMEID_SUPERBREAKOUT && GameInfo.GetGameByID(game_id).itemName == "Super Breakout");
        if (bIsSpiderFire)
        {
          for (int i = 0; i < buttonCount; i++)
          {
            if (mouseButtonMappings[i].emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT)
              mouseButtonMappings[i].mouseFunctionality = MouseFunctionality.MousePositionRelative;
          }
        }
      }
    }
  }
}

[System.Serializable]
public class PlayerGameButtonMapping
{
  public GameButtonMapping[] gameButtonMapping;
  public float revision;
  
  /// <summary>
  /// Builds one mapping per game and uses each index as the game id, so the ids passed run from 0
  /// to GetNumberOfGames() - 1.
  /// </summary>
  public PlayerGameButtonMapping (float _revision, int player_id)
  {
    int gameCount = GameInfo.GetNumberOfGames ();
    gameButtonMapping = new GameButtonMapping[gameCount];

    for (int i = 0; i < gameCount; i++)
    {
      gameButtonMapping[i] = new GameButtonMapping (i, player_id);
    }

    revision = _revision;
  }
}
