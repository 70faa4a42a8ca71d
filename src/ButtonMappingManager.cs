using System;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary; 
using System.IO;         

public class ButtonMappingManager : MonoBehaviour
{
    public static uint MAX_NUMBER_OF_PLAYERS_SUPPORTED = 4;        
	
	private static string 						PLAYER_CONTROLER_CONFIG_FILENAME = string.Empty;
    private static PlayerGameButtonMapping []   playerButtonMappings;
	private static int							gameID;
	private static float 						currentRevision = 1.46f;
	
	// Used when we are in "mouse/analog stick control mode"
	private static Vector2 [] 					playerAnalogArray = new Vector2[Const.MAX_NUMBER_OF_PLAYERS_SUPPORTED];
	private static Vector2 [] 					playerDpadArray = new Vector2[Const.MAX_NUMBER_OF_PLAYERS_SUPPORTED];	
	private static int[]						playerBezelButtons = new int[Const.MAX_NUMBER_OF_PLAYERS_SUPPORTED];
	private static int[] 						Lanlevex5200KeypadInput = new int[Const.MAX_NUMBER_OF_PLAYERS_SUPPORTED];

	private static Vector2 [] 					playerFauxAnalogArray = new Vector2[Const.MAX_NUMBER_OF_PLAYERS_SUPPORTED];

	private static bool[]						controllerInputThisFrame = new bool[Const.MAX_NUMBER_OF_PLAYERS_SUPPORTED];
	
	public static void SetBezelButtons (int playerID, int emulator_button_ID)
	{	
		// Bits accumulate until ClearPlayerBezelButton clears that exact bit, so a held bezel
		// button stays pressed across frames.
		playerBezelButtons[playerID] |= emulator_button_ID;	
	}
	
	public static void SetLanlevex5200KeypadButtons (int playerID, int emulator_button_ID)
	{
		Lanlevex5200KeypadInput[playerID] |= emulator_button_ID;	
	}
	
	public static void ClearSetLanlevex5200KeypadButtons()
	{
		// Assumes exactly four players; a larger Const.MAX_NUMBER_OF_PLAYERS_SUPPORTED would leave
		// later slots uncleared.
		Lanlevex5200KeypadInput[0] = 0; Lanlevex5200KeypadInput[1] = 0; Lanlevex5200KeypadInput[2] = 0; Lanlevex5200KeypadInput[3] = 0;
	}
	
	public static void ClearPlayerFauxAnalogArray ()
	{
		for (int i = 0; i < Const.MAX_NUMBER_OF_PLAYERS_SUPPORTED; i++)
			playerFauxAnalogArray[i] = new Vector2(0,0);		
	}
	
	public static void ClearPlayerBezelButton (int playerID, int emulator_button_ID)
	{
		playerBezelButtons[playerID] &= ~emulator_button_ID;
	}

    void OnGUI()
    {
    }

    // *******************************************************************************
    // *******************************************************************************
    void Start()
    {	
		// The path must be set before loading or saving; static calls made before Start use an
		// empty file name.
		PLAYER_CONTROLER_CONFIG_FILENAME = Application.persistentDataPath   + "/playercontrols.dat";	
        LoadCreatePlayerControllerProfiles();
    }

    // *******************************************************************************
    // *******************************************************************************
	private static float FAUX_COORD_MAX = 255.0f;
	private static float LANLEVEX5200_MOVE_DELTA = 24f;	

    public static void SetGameID(int game_id)
    {
        gameID = game_id;
		ClearPlayerFauxAnalogArray();
    }


    // ******************************************************************************
    // The input controller 
    // ******************************************************************************	

    void Update()
    {	
    }

    // *******************************************************************************
    // *******************************************************************************
    public static PlayerGameButtonMapping GetPlayerButtonMappings(int player_id)
    {
        return playerButtonMappings[player_id];
    }	
	
    // **********************************************************************
    // ********************************************
    public static int GetEmulatorControls( int player_id, ref int dx, ref int dy, ref float cx, ref float cy, bool filter_mouse_input = false )
    {
        // accumlate all of the Lanlevex control inputs here and return it.
        int emu_controls = 0;

        if (playerButtonMappings[player_id] == null)
        {
            return 0;
        }

        // Indexes by the current gameID with no bounds check, so SetGameID must be given a game
        // present in every profile.
        GameButtonMapping game_button_mapping = playerButtonMappings[player_id].gameButtonMapping[gameID];

		if (game_button_mapping.gamepadButtonMappings != null)
		{
			GameSpecificButtonMapping[] gamepad_defaults = null;
			GameSpecificButtonMapping[] keyboard_defaults = null;
			GameSpecificButtonMapping[] mouse_defaults = null;			
			
			// Some ports just handle the control layouts
			// and default keyboard layouts breaking player control
			// into blocks of controls, while others clone the default
			// control scheme for every player, and just the handle the
			// controls from different inputs uniquely as it handles each player.
			//
			if (player_id > 0)
			{
				// Players above 0 always use their own gamepad mapping; only keyboard and mouse
				// sources differ by simultaneousPlay.
				gamepad_defaults = game_button_mapping.gamepadButtonMappings;
				
				if (GameInfo.GetGameByID(gameID).simultaneousPlay)
				{					
					keyboard_defaults = game_button_mapping.keyboardButtonMappings;
					mouse_defaults = game_button_mapping.mouseButtonMappings;											
				}
				else
				{
					// through testing on the rest of the games, (excludng Lanlevex 800) we have
					// found that the clone-ing of the control layout of the default for all of
					// the potential players works to best to get the controls functioning the way they
					// should.
					// Lanlevex800 where there's pretty much one control layout for two players over one
					// set of Lanlevex 800 three switch controls.
					keyboard_defaults = playerButtonMappings[0].gameButtonMapping[gameID].keyboardButtonMappings;
					mouse_defaults = playerButtonMappings[0].gameButtonMapping[gameID].mouseButtonMappings;
				}				
			}
			else
			{			
				gamepad_defaults = game_button_mapping.gamepadButtonMappings;
				keyboard_defaults = game_button_mapping.keyboardButtonMappings;
				mouse_defaults = game_button_mapping.mouseButtonMappings;
			}				
			
			MapGamepadControlsToEmulatorControls(gamepad_defaults, player_id, ref emu_controls, ref cx, ref cy );
			MapKeyboardMouseControlsToEmulatorControls(keyboard_defaults, ref emu_controls, ref dx, ref dy, ref cx, ref cy, player_id );
			
			GameInfo.Game game_info = GameInfo.GetGameByID(gameID);			
		
			// In simultaneous-play games only player 0 reads the mouse mapping; otherwise every
			// player reads player 0's mouse mapping.
			if (!filter_mouse_input)
			{
				if  (game_info.simultaneousPlay && player_id == 0)
				{
					MapKeyboardMouseControlsToEmulatorControls(mouse_defaults, ref emu_controls, ref dx, ref dy, ref cx, ref cy, player_id );
				}
				else
				if ( !game_info.simultaneousPlay )
				{
					MapKeyboardMouseControlsToEmulatorControls(mouse_defaults, ref emu_controls, ref dx, ref dy, ref cx, ref cy, player_id );
				}
			}
		}
        
		// accumulate any keyboard-to-emulator buttons set in the UI
		emu_controls |= playerBezelButtons[player_id];	
		
		// OR in any keypad input from the Lanlevex 5200 keypad			
		emu_controls |= Lanlevex5200KeypadInput[player_id];
	
        return emu_controls;	
    }

    // **************************************************************************
    //
    // **************************************************************************
    static private void MapGamepadControlsToEmulatorControls(GameSpecificButtonMapping[] config_button_mapping, int player_id,
        ref int control, ref float cx, ref float cy)
    {
		if (config_button_mapping != null)
		{
			int size_of_config_button_array = config_button_mapping.Length;
			
			uint abstractButtons = Controls.GetAbstractButtonsPressed(player_id);
			
			// by default we want to use 50% sensitivity for the controller to put it into the middle
			// of the mouse sensitivity range to be consistent with the old defaults
			float lanlevex_5200_joy_sensitivity = 0.5f;
			
			if (GameInfo.IsGameCategory(gameID, GameInfo.CAT_5200))
			{
				for (int i = 0; i < size_of_config_button_array; i++)
				{
					if (config_button_mapping[i].emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY)
					{
						lanlevex_5200_joy_sensitivity = config_button_mapping[i].analogSensitity;				
					}				
				}
			}
			
			// find the functionality for the game console dpad functionality.  It defaults to diagonals if no analog functionality with
			// this color for the dpad is set in the config button mapping
			bool set_diagonals = false;			
			bool set_digital = false;
			
			for (int i = 0; i < size_of_config_button_array; i++)
			{
				uint defaultAbstractButtonID  =	0;				
				InputType inputType = config_button_mapping[i].inputType;
				// Only button-style entries carry an abstract button; analog entries leave the ID
				// at 0 so the AND below can never fire them.
				bool buttons = (inputType == InputType.InputType_Arcade_Button || inputType == InputType.InputType_Lanlevex_5200_Keypad);

				if (config_button_mapping[i].playerRemappedControls && buttons) {
					defaultAbstractButtonID = config_button_mapping[i].playerRemappedAbstractButtonID;
				} else if (buttons) {
					defaultAbstractButtonID = config_button_mapping[i].defaultAbstractButtonID;
				}								
				
				// Any overlap of mapped and pressed abstract button bits counts as a press, so a
				// mapping with several bits fires on any one of them.
				uint result = defaultAbstractButtonID & abstractButtons;

				if ((result > 0) && (config_button_mapping[i].emulatorButtonType != ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE))
				{
					control = control | config_button_mapping[i].emulatorButtonID;					
                }
				
				// Buttons, anlog assignments, and even d-pad functionality assignments are all acquired from the same input source - the d-pad.
				bool trackball = (inputType == InputType.InputType_Arcade_Trackball);
				bool analog_joystick = (inputType == InputType.InputType_Arcade_Analog_Joystick);
				bool spinner = (inputType == InputType.InputType_Arcade_Spinner);
				bool paddle = (inputType == InputType.InputType_Lanlevex_Paddle);
				bool wheel = (inputType == InputType.InputType_Arcade_Wheel);
				bool light_gun = (inputType == InputType.InputType_Lanlevex_Light_Gun);
								
				bool _relative = (config_button_mapping[i].analogMovementType == AnalogMovementFunctionality.AnalogMovementRelative);
				
				if (_relative)				
				{
					if ( analog_joystick || spinner || trackball || paddle || wheel || light_gun )
					{
						float _dx = 0f, _dy = 0f;						
						Controls.PadState pad = Controls.GetPadState(player_id);
						{						
							float sensitivity = config_button_mapping[i].analogSensitity;
							
							// special case: emulation of the 5200 joystick behavior...
							if (GameInfo.IsGameCategory(gameID, GameInfo.CAT_5200))
							{
								sensitivity = lanlevex_5200_joy_sensitivity;
							}
														
							// Maps sensitivity 0.1..1.0 to table slots 0..9 with rounding, e.g.
							// 0.5 gives (0.4*10+0.5)=4.5, truncated to 4, scale 1.0; 1.0 gives 9,
							// scale 3.0.
							int index = (int) ((sensitivity - 0.1f) * 10f + 0.5f);
							// Clamping keeps out-of-range saved sensitivities from indexing past
							// either end of stickDeltaSensitivityScale.
							if ( index < 0 ) index = 0;
							if ( index > (stickDeltaSensitivityScale.Length - 1)) index = stickDeltaSensitivityScale.Length - 1;
							
							sensitivity = stickDeltaSensitivityScale[index];

							// this is odd but pretty much every port reduces the sensitivity of the controller
							// movement for console emulation that requires it.							
							if (GameInfo.IsGameCategory(FOCAL_Lanlevex.currentGame, GameInfo.CAT_VCS))
							{
								// This test uses FOCAL_Lanlevex.currentGame rather than gameID, so it
								// follows whichever game that field names.
								sensitivity /= 3f;							
							}
							
							if (config_button_mapping[i].playerRemappedControls)
							{
								switch (config_button_mapping[i].gamepadAnalogInputType)
								{
									case Controls.GamepadAnalogMultiAxisInput.LeftThumbStick:
										_dx = GamePad.DeadZone(pad.leftStick.pos.x);
										_dy = GamePad.DeadZone(pad.leftStick.pos.y);
										break;
									case Controls.GamepadAnalogMultiAxisInput.RightThumbStick:								
										_dx = GamePad.DeadZone(pad.rightStick.pos.x);
										_dy = GamePad.DeadZone(pad.rightStick.pos.y);
										break;
									case Controls.GamepadAnalogMultiAxisInput.Dpad:
										// we just want to get button presses if the DPAD is mapped to analog for this game if the player has decided to map it to game console buttons									
										control |= GenerateEmulatorButtonPressesFromDpad(pad.dpadAsAnalog.pos);
										
										// _dx and _dy are still 0 in this branch, so the stored
										// dpad position is always zero and cx, cy are not moved by
										// the D-pad.
										playerDpadArray[player_id].x = _dx;
										playerDpadArray[player_id].y = _dy;
										break;
								}

							}
							else
							{									
								// if we're not remapped and we're using the left thumbstick...								
								_dx = GamePad.DeadZone(pad.leftStick.pos.x);
								_dy = GamePad.DeadZone(pad.leftStick.pos.y);
							}
							
							// Relative movement accumulates into the caller's cx and cy, so
							// several relative mappings in one array add together.
							cx += _dx * sensitivity;
							cy += _dy * sensitivity;

							// Tests the accumulated cx and cy, so input from an earlier source or
							// mapping can mark the frame as having controller input.
							if ( Mathf.Abs(cx) > 0.0f || Mathf.Abs(cy) > 0.0f)
							{
								controllerInputThisFrame[player_id] = true;
							}
						}
					}
				}
				
				
				// D-Pad based functionality
				if (GameInfo.IsGameCategory(gameID, GameInfo.CAT_5200) && Lanlevex5200KeyPadUI.DpadFunctionalityInGameJoystick(gameID))
				{
					set_diagonals = true;
				}
				
				// Once set_diagonals is true it stays true for the rest of the loop, so every
				// later entry also sets set_digital.
				if (set_diagonals || ((config_button_mapping[i].analogMovementType == AnalogMovementFunctionality.LANLEVEX_5200_DPAD_JOYSTICK) && (config_button_mapping[i].emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING)))
				{
					set_digital = true;
				}
				
				if (config_button_mapping[i].analogMovementType == AnalogMovementFunctionality.AnalogMovementAbsolute &&
					config_button_mapping[i].gamepadAnalogInputType == Controls.GamepadAnalogMultiAxisInput.Dpad)
				{
					// config_button_mapping[i].gamepadAnalogInputType is either device codes this is mapped to like the 5200, or its analog emulator functionality
					// as in Lanlevex 800 that may be mapped to the D-Pad.
					Controls.PadState pad = Controls.GetPadState(player_id);					
					control |= GenerateEmulatorButtonPressesFromDpad(pad.dpadAsAnalog.pos);
				}
				
			} // traverse mapping array			
			
			// in games where D-Pad functionality is shared with analog where
			// we want to substitute 5200 dpad controls:
			if (set_digital)
			{
				// D-pad directions are ORed in once more after the loop; the bits are idempotent,
				// so repeats with line 324 do no harm.
				Controls.PadState pad = Controls.GetPadState(player_id);					
				control |= GenerateEmulatorButtonPressesFromDpad(pad.dpadAsAnalog.pos);	
			}

			if (GameInfo.IsGameCategory(gameID, GameInfo.CAT_5200))
			{
				// handle LANLEVEX 5200 1st joystick CENT jumper for the first port...
				// console switches to be 1st port joystick only...
				int joystick_control_setting = 0;				
				// Bit 30 of the abstract buttons is the 5200 joystick-centering button; when held,
				// 1024 is ORed into this player's controls.
				uint abstractButtonsConsole = abstractButtons & 0x40000000;  // joystick centering			
				if (abstractButtonsConsole > 0)
				{
					// 5200 joystick centering mode
					joystick_control_setting = 1024;
				}
				
                control |= joystick_control_setting;	
			}
				
		}		
    }
	
	// **************************************************
	//
	// **************************************************
	private static int GenerateEmulatorButtonPressesFromDpad(Vector2 _axis)
	{
		// Bit layout: 1 up, 2 down, 4 left, 8 right; opposite bits cannot both be set from one
		// axis reading.
		int button_presses = 0;
		
		if (_axis.x > 0.0f) button_presses |= 8;	// right
		if (_axis.x < 0.0f) button_presses |= 4;	// left
		if (_axis.y > 0.0f) button_presses |= 1;	// up
		if (_axis.y < 0.0f) button_presses |= 2;	// down
		
		return button_presses;
	}

	// ***********************************************************************
	// the ONLY difference between these two methods appears to be the
	// opportunity to detect keyboard and mouse input for the acquisition of
	// assigned abstract device buttons.  Otherwise mouse movement for both games
	// would be detected- this is why there's two functions.
	// ***********************************************************************
    static private void MapKeyboardMouseControlsToEmulatorControls(GameSpecificButtonMapping[] config_button_mapping, ref int control, 
        ref int dx, ref int dy, ref float cx, ref float cy, int player_id )
    {
		if (config_button_mapping != null)
		{
			int size_of_config_button_array = config_button_mapping.Length;
		
			// The keyboard/mouse default is 1.0, unlike 0.5 on the gamepad path, and the value
			// read is never used below.
			float lanlevex_5200_joy_sensitivity = 1.0f;			
			if (GameInfo.IsGameCategory(gameID, GameInfo.CAT_5200))
			{
				for (int i = 0; i < size_of_config_button_array; i++)
				{
					if (config_button_mapping[i].inputType == InputType.InputType_Lanlevex_5200_Control_Setting)
					{
						lanlevex_5200_joy_sensitivity = config_button_mapping[i].analogSensitity;				
					}				
				}
			}		
		
			for (int i = 0; i < size_of_config_button_array; i++)
			{	
				InputType inputType = config_button_mapping[i].inputType;
				
				KeyCode defaultKeyboardKeyID = (KeyCode)0;

                bool button_input = (inputType == InputType.InputType_Arcade_Button || inputType == InputType.InputType_Arcade_Analog_Button || inputType == InputType.InputType_Lanlevex_5200_Keypad); 
                if (config_button_mapping[i].playerRemappedControls && button_input) {
					defaultKeyboardKeyID = config_button_mapping[i].playerRemappedKeyID;
				} else if (button_input) {
					defaultKeyboardKeyID = config_button_mapping[i].defaultKeyboardKeyID;
				}			
				
				// find keyboard input - there will not be two keys for the same command...						
				bool keyboard = GetKey(defaultKeyboardKeyID);  // GetKey is our aggregating of Unity's GetKey and FOCAL's key inputs (the latter is for simulating gamepad buttons using a keyboard/mouse.
				if (keyboard && (config_button_mapping[i].emulatorButtonType != ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE))
				{
					int control_code = config_button_mapping[i].emulatorButtonID;
						
					if (GameInfo.IsGameCategory(gameID, GameInfo.CAT_5200))
					{						
						control = control | control_code; // any 5200 only controls...
					}
					else
					{
                        control = control | control_code;
                    }
				}
				
                if (inputType == InputType.InputType_Arcade_Trackball
                    || inputType == InputType.InputType_Arcade_Analog_Joystick || inputType == InputType.InputType_Arcade_Spinner
                    || inputType == InputType.InputType_Lanlevex_Paddle  || inputType == InputType.InputType_Arcade_Wheel )
				{
					bool useMouseInputForAnalogInput = config_button_mapping[i].useMouseInputForAnalogInput;
					bool MouseAsTrakBall = config_button_mapping[i].mouseFunctionality == MouseFunctionality.MouseAsTrakBall;
					bool MousePositionRelative = config_button_mapping[i].mouseFunctionality == MouseFunctionality.MousePositionRelative;
					// Stored sensitivity is scaled by ten, e.g. 0.5 gives 5; category 4 games then
					// multiply by 3, or by 5 for game 16, giving 25.
					float sensitivity = config_button_mapping[i].analogSensitity * 10f;
					
					if (GameInfo.IsGameCategory(FOCAL_Lanlevex.currentGame, GameInfo.CAT_Arcade))
					{
						sensitivity *= FOCAL_Lanlevex.currentGame == GameInfo.GAMEID_SUPERBREAKOUT ? 5f : 3f;
					}

					if (useMouseInputForAnalogInput)
					{
						if (MouseAsTrakBall || MousePositionRelative)
						{	
							if (MouseAsTrakBall)		// TrakBall										
							{
								int _dx, _dy;									
								
								FOCAL_Lanlevex.FOCAL_GetLockedMouseDelta(out _dx, out _dy);
								
								// these are delta values that trackball adds together and counts on the game
								// to read...
								if (config_button_mapping[i].analogMovementType == AnalogMovementFunctionality.AnalogMovementAbsolute)
								{
									// Absolute trackball adds scaled mouse delta into cx, cy, e.g.
									// delta 10 at sensitivity 5 adds about 0.39.
									cx += _dx * sensitivity / 127;
									cy += _dy * sensitivity / 127;
								}
								else
								{
									// joystick type trackball behavior...
									dx = (int)(_dx * sensitivity);
									dy = (int)(_dy * sensitivity);
								}
								
								// Raising lockCursor keeps later mouse deltas coming from the
								// locked pointer.
								FOCAL_Lanlevex.lockCursor = true;						
							}
						}
					}	
				}
			}
			
			
		} // end if ( config_button_mapping != null)			
    }

    // **********************************************************************
    // always render console controls - for now...
    // ********************************************
    public static int GetEmulatorConsoleButtons( int player_id )
    {
        // special case handling for the pause key to get around the vblank GTIA 
        // Y position start glitch.
        //
        int playerEventConsoleControl = 0;
        uint abstractButtons = 0;
        abstractButtons = Controls.GetAbstractButtonsPressed(0);        
        // Bit 30 on pad 0 means PAUSE (4) and on pad 1 means RESET (8), regardless of player_id.
        if ((abstractButtons & 0x40000000) > 0)
        {
            playerEventConsoleControl |= 4; // Control Mask PAUSE
        }

        abstractButtons = Controls.GetAbstractButtonsPressed(1);

        if ((abstractButtons & 0x40000000) > 0)
        {
            playerEventConsoleControl |= 8; // Control Mask RESET
        }

        if (playerButtonMappings[player_id] != null)
        {
			GameButtonMapping game_button_mapping = playerButtonMappings[player_id].gameButtonMapping[gameID];
			
			if (game_button_mapping != null)
			{
				GameSpecificButtonMapping[] gamepad_defaults 	= game_button_mapping.gamepadButtonMappings;
				GameSpecificButtonMapping[] keyboard_defaults 	= game_button_mapping.keyboardButtonMappings;
				GameSpecificButtonMapping[] mouse_defaults 		= game_button_mapping.mouseButtonMappings;
				
				playerEventConsoleControl |= DetectConsoleSwitchButtonPress(gamepad_defaults, player_id);
				playerEventConsoleControl |= DetectConsoleSwitchButtonPress(keyboard_defaults);
				playerEventConsoleControl |= DetectConsoleSwitchButtonPress(mouse_defaults);				
			}
        }

        return playerEventConsoleControl;
    }
	
    // ***********************************
    //
    // ***********************************
    private static int DetectConsoleSwitchButtonPress(GameSpecificButtonMapping[] config_buttons, int player_id)
    {
		int ret_console_control = 0;
		
		if (config_buttons != null)
		{
			int size_of_config_button_array = config_buttons.Length;
			uint abstractButtons = Controls.GetAbstractButtonsPressed(player_id);
			
			for (int i = 0; i < size_of_config_button_array; i++)
			{
				uint defaultAbstractButtonID = 0;
				
				// Only console-type entries are console switches here; all other types are
				// handled by GetEmulatorControls.
				if (config_buttons[i].emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE)
				{				
					// find gamepad input - there will not be two buttons for the same command...
					if (config_buttons[i].playerRemappedControls)
					{
						defaultAbstractButtonID = config_buttons[i].playerRemappedAbstractButtonID;		
					}
					else
					{					
						defaultAbstractButtonID = config_buttons[i].defaultAbstractButtonID;			
					}
					
					uint result = defaultAbstractButtonID & abstractButtons;
				
					if (result > 0)
					{							
						ret_console_control |= config_buttons[i].emulatorButtonID;	
					}					
				}
			}
		}
		
		return ret_console_control;
	}


    // ***********************************
    //
    // ***********************************
    private static int DetectConsoleSwitchButtonPress(GameSpecificButtonMapping[] config_buttons)
    {
        int ret_console_control = 0;
		
		if (config_buttons != null)
		{
			int size_of_config_button_array = config_buttons.Length;

			for (int i = 0; i < size_of_config_button_array; i++)
			{
				if (config_buttons[i].emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE)
				{
					// find keyboard input - there will not be two keys for the same command...
					KeyCode defaultKeyboardKeyID = (KeyCode)0;

					if (config_buttons[i].playerRemappedControls)
					{
						defaultKeyboardKeyID = config_buttons[i].playerRemappedKeyID;
					}
					else
					{					
						defaultKeyboardKeyID = config_buttons[i].defaultKeyboardKeyID;			
					}		
                    							
					if (GetKey(defaultKeyboardKeyID))  // GetKey is our aggregating of Unity's GetKey and FOCAL's key inputs (the latter is for simulating gamepad buttons using a keyboard/mouse.
					{
						ret_console_control |= config_buttons[i].emulatorButtonID;
					}
				}
			}

		}
        
		return ret_console_control;
    }
	
	private static Vector2 mousePosition = new Vector2(0,0);		
	private static Vector2 previousMousePosition = new Vector2(0,0);	
	
	public static void UpdateMousePosition()
	{
		previousMousePosition = mousePosition;
		mousePosition = Input.mousePosition;
	}
	
	// ******************************
	//
	// ******************************
	public static Vector2 ApplyAnalogButtonSensitivity(float value, float sens)
	{
		// Zero returns early so an untouched trigger contributes nothing instead of +1 from the
		// formula.
		if (value == 0.0f)
		{
			return new Vector2(0.0f, 0.0f);
		}
		
		// normalize the analog button value to -1 <= n <= 1f
		value = ((System.Math.Abs(value) - 0.5f) * -2.0f);
		
		value *= (sens + 1.0f);		// adds extra dimension...
		
		return new Vector2(value, value);
	}
	
	// ******************************
	//
	// ******************************
	public static Vector2 ApplySensitivity(Vector2 value, float sens)
	{
		// sens 0 leaves value unchanged, 1 doubles it.
		return value * (sens + 1.0f);
	}
	
	// ******************************
	//
	// ******************************
	private static float[] stickDeltaSensitivityScale = { 1.0f/3.0f, 1.0f/2.0f, 2.0f/3.0f, 5.0f/6.0f, 1f, 1.4f, 1.8f, 2.2f, 2.6f, 3f};
	
	public static Vector2 GetAnalogInput( int player_id, out int mouseMapCalled, out bool absoluteStick)
	{
		mouseMapCalled = 0;
		absoluteStick = false;
		
		Vector2 analogData;
		
		analogData.x = 0;
		analogData.y = 0;
		
		if (playerButtonMappings[player_id] == null)
        {
            return analogData;
        }
		
        GameButtonMapping game_button_mapping = playerButtonMappings[player_id].gameButtonMapping[gameID];
		
		if (game_button_mapping.gamepadButtonMappings == null)
		{
			return analogData;
		}
		
		// first see if we have any intent in the player controller USB controllers which we'll process below...
		int size_of_config_button_array = game_button_mapping.gamepadButtonMappings.Length;
		Controls.PadState pad = Controls.GetPadState(player_id);
				
		
		// by default we want to use 50% sensitivity for the controller to put it into the middle
		// of the mouse sensitivity range to be consistent with the old defaults
		float lanlevex_5200_joy_sensitivity = 0.5f;
		
		GameSpecificButtonMapping[] buttonMapping = game_button_mapping.gamepadButtonMappings;
		int size = buttonMapping.Length;
		
		bool lanlevex_5200 = GameInfo.IsGameCategory(gameID, GameInfo.CAT_5200);
		
		if (lanlevex_5200)
		{
			for (int i = 0; i < size; i++)
			{
				if (buttonMapping[i].emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY)
				{
					lanlevex_5200_joy_sensitivity = buttonMapping[i].analogSensitity;				
				}				
			}
		}				

		// Triggers, analog buttons and absolute sticks from every matching entry add into one
		// vector, so two mapped sticks sum.
		for (int i = 0; i < size_of_config_button_array; i++)
		{
			InputType inputType = game_button_mapping.gamepadButtonMappings[i].inputType;
			
			if (inputType == InputType.InputType_Arcade_Analog_Button) {
				// this is if we have analog buttons; remember, no mouse control for these.
				float gamepadSensitivity = game_button_mapping.gamepadButtonMappings[i].analogSensitity;

				if (game_button_mapping.gamepadButtonMappings[i].gamepadAnalogInputType == Controls.GamepadAnalogMultiAxisInput.LeftTrigger) {
					analogData += ApplyAnalogButtonSensitivity (pad.leftTriggerChanged, gamepadSensitivity);
				} else if (game_button_mapping.gamepadButtonMappings[i].gamepadAnalogInputType == Controls.GamepadAnalogMultiAxisInput.RightTrigger) {
					analogData += ApplyAnalogButtonSensitivity (pad.rightTriggerChanged, gamepadSensitivity);
                } else if (game_button_mapping.gamepadButtonMappings[i].gamepadAnalogInputType == Controls.GamepadAnalogMultiAxisInput.LeftThumbStick) {
					analogData += ApplyAnalogButtonSensitivity (pad.leftStick.changedPos.y, gamepadSensitivity); // only using Y axis...
				} else if ( game_button_mapping.gamepadButtonMappings[i].gamepadAnalogInputType == Controls.GamepadAnalogMultiAxisInput.RightThumbStick) {
					analogData += ApplyAnalogButtonSensitivity (pad.rightStick.changedPos.y, gamepadSensitivity); // only using Y axis...
				}
			}
			
			if (game_button_mapping.gamepadButtonMappings[i].analogMovementType == AnalogMovementFunctionality.AnalogMovementAbsolute)
			{
				if (inputType == InputType.InputType_Lanlevex_Paddle 
                    || inputType == InputType.InputType_Arcade_Spinner || inputType == InputType.InputType_Arcade_Trackball
                    || inputType == InputType.InputType_Arcade_Wheel || inputType == InputType.InputType_Arcade_Analog_Joystick
                    || inputType ==  InputType.InputType_Lanlevex_Light_Gun)
				{
					float _sensitivity = game_button_mapping.gamepadButtonMappings[i].analogSensitity;
					if ( lanlevex_5200 )
					{
						_sensitivity = lanlevex_5200_joy_sensitivity;
					}
					
					absoluteStick = true;
					
					switch (game_button_mapping.gamepadButtonMappings[i].gamepadAnalogInputType)
					{
					case Controls.GamepadAnalogMultiAxisInput.LeftThumbStick:
						analogData += ApplySensitivity(pad.leftStick.changedPos, _sensitivity);
						break;
												
					case Controls.GamepadAnalogMultiAxisInput.RightThumbStick:								
						analogData += ApplySensitivity(pad.rightStick.changedPos, _sensitivity);								
						break;
					}
				}
			}
		}
		
		// AFTER we've determined mouse values -and-transferred them to this class's analog members we
		// then determine if these controller inputs need to be compounded to the mouse (paddle) or rather stand alone.
		// check each player's configuration - for the one player that the mouse/keyboard (player 0) will be 
		// acquiring these axis paddle values, I found this helped people comfortable with
		// simultaneous play in the old Lanlevex emulator easily find the two sets of controls
		// they could map analog axis transformations to for the mouse/paddle view: mouse +
		// keyboard and the controller.
		
		GameSpecificButtonMapping[] mouseMappings = null;
		
		if (GameInfo.GetGameByID(gameID).simultaneousPlay)
		{
			if (player_id == 0)
			{
				mouseMappings = game_button_mapping.mouseButtonMappings;
			}
		}
		else
		{
			// Non-simultaneous games take mouse paddle input from player 0's mapping for every
			// player.
			mouseMappings = playerButtonMappings[0].gameButtonMapping[gameID].mouseButtonMappings;
		}
		
		if (mouseMappings != null)
		{
			int mouseMapSize = mouseMappings.Length;		
				
			for (int i = 0; i < mouseMapSize; i++)
			{
				if (mouseMappings[i].useMouseInputForAnalogInput && mouseMappings[i].mouseFunctionality ==  MouseFunctionality.MousePositionRelative)
				{
					// true if moved false if not, don't adjust anything here...
					FOCAL_Lanlevex.followMouse = true;					
					
					// The mouse adds to analog data only on frames where the pointer moved, and at
					// most one mapping is used.
					if (mousePosition != previousMousePosition)
					{				
						Vector2 mouseAnalogData = FOCAL_Lanlevex.MapMousePositionToPaddle(mousePosition);		
						analogData += mouseAnalogData;										
						mouseMapCalled = 1;
						break;
					}
				}
			}	
		}
		
		playerAnalogArray[player_id].x = analogData.x;
		playerAnalogArray[player_id].y = analogData.y;
		
		return analogData;
	}

    // ***********************************
    // save any key mapping changes that come in from the player remapping story.
    // ***********************************
    public static void SavePlayerControllerProfiles()
    {		

        // OpenOrCreate does not truncate; if the new data is shorter than the old file, trailing
        // bytes of the old file remain after it.
        FileStream fs = new FileStream(PLAYER_CONTROLER_CONFIG_FILENAME, FileMode.OpenOrCreate);
     
        // Construct a BinaryFormatter and use it to serialize the data to the stream.
        BinaryFormatter formatter = new BinaryFormatter();
        
        formatter.Serialize(fs, playerButtonMappings);
        fs.Close();
    }

    // ***********************************
    //
    // ***********************************
    private static void LoadCreatePlayerControllerProfiles()
    {
        // first try to load any player mappings that may have been saved...
        if (File.Exists(PLAYER_CONTROLER_CONFIG_FILENAME))
        {
			FileStream fs = new FileStream(PLAYER_CONTROLER_CONFIG_FILENAME, FileMode.OpenOrCreate);
			
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new PlayerMappingsBinder();
            
            PlayerGameButtonMapping [] playerMappings = null;

            bool success = false;

            try
            {
                // Deserialization goes through PlayerMappingsBinder, so a file naming any type
                // outside the allowed set throws here and falls back to defaults.
                playerMappings = (PlayerGameButtonMapping[])formatter.Deserialize(fs);
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught.", e);
                // The flag is set on failure, so true here means deserialization threw and the
                // file is ignored in favour of rebuilt defaults.
                success = true;				
            }

            fs.Close();
			
			if (success)
			{
				CreateMappingsFromData(null); // create defaults from scratch.							
			}
			else
			{
				bool goodRevision = true;
				
                // Only player 0's revision is checked; a file written by a newer build is
                // discarded and defaults are rebuilt, while equal or older revisions have their
                // player edits carried into fresh profiles.
                goodRevision = (playerMappings[0].revision <= currentRevision);
				
				if (goodRevision)
				{
					CreateMappingsFromData(playerMappings);
				}
				else
				{
					CreateMappingsFromData(null); // create defaults from scratch.
				}
			}			
        }
        else
        {
            CreateMappingsFromData(null); // create defaults from scratch.

        }
	}

    // ***********************************
    // only lets the saved controller profile types through the deserializer.
    // ***********************************
    private sealed class PlayerMappingsBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);

            if (type != null && IsAllowed(type))
            {
                return type;
            }

            // Throwing rather than returning null makes an unknown type abort the whole load
            // instead of being bound by the default rules.
            throw new SerializationException("Unexpected type in player controls file: " + typeName);
        }

        private static bool IsAllowed(Type type)
        {
            // Unwraps arrays of any rank or nesting, so PlayerGameButtonMapping[] is judged by
            // PlayerGameButtonMapping itself.
            while (type.IsArray)
            {
                type = type.GetElementType();
            }

            // A type passes only if it, or the element type of a nested array, lives in this
            // game's assembly or the assembly holding KeyCode, or is a primitive, an enum or
            // string.
            return type.Assembly == typeof(ButtonMappingManager).Assembly
                || type.Assembly == typeof(KeyCode).Assembly
                || type.IsPrimitive || type.IsEnum || type == typeof(string);
        }
    }
	
	// ***********************************
    //
	// ***********************************
	private static void CreateMappingsFromData(PlayerGameButtonMapping [] source)
	{		
		// Profiles are always rebuilt from current defaults, so controls added since the file was
		// saved appear; saved data only overrides matching entries.
		playerButtonMappings = new PlayerGameButtonMapping[MAX_NUMBER_OF_PLAYERS_SUPPORTED];
		
		for (int i = 0; i < MAX_NUMBER_OF_PLAYERS_SUPPORTED; i++)
		{
			playerButtonMappings[i] = new PlayerGameButtonMapping(currentRevision, i);
		}		
		
		// copy any player remapped controls into the _NEW_ PlayerGameButtonMapping profiles
		// (_new_ meaning they can be updated to reflect any new control or changes to control
		// mappings inside the project).
		// 
		// Why not just do this for each player as we traverse the PlayerGameButtonMappings?  I
		// recall Unity iOS AOT death when going down that path.  Definitely don't want to look there
		// again...
		//
		if (source != null)
		{
			// Assumes the saved array holds at least MAX_NUMBER_OF_PLAYERS_SUPPORTED entries and
			// that each saved game index exists in the new profile.
			for (int i = 0; i < MAX_NUMBER_OF_PLAYERS_SUPPORTED; i++)
			{			
				GameButtonMapping[] gb = source[i].gameButtonMapping;
				
				for (int game = 0; game < gb.Length; game++)
				{					
					CopyControlMappings(source[i].gameButtonMapping[game].gamepadButtonMappings, playerButtonMappings[i].gameButtonMapping[game].gamepadButtonMappings);
					CopyControlMappings(source[i].gameButtonMapping[game].keyboardButtonMappings, playerButtonMappings[i].gameButtonMapping[game].keyboardButtonMappings);
					CopyControlMappings(source[i].gameButtonMapping[game].mouseButtonMappings, playerButtonMappings[i].gameButtonMapping[game].mouseButtonMappings);
				}
			}
		}
		
		// Saves straight away so a missing, unreadable or outdated file is replaced by the rebuilt
		// profiles on first run.
		SavePlayerControllerProfiles();
	}

    /// <summary>
    /// Copies player-editable fields from source into dest entries matched by emulator button ID
    /// and type; dest entries with no match keep their defaults, and source entries with no match
    /// are dropped.
    /// </summary>
    static void CopyControlMappings(GameSpecificButtonMapping[] source, GameSpecificButtonMapping[] dest)
    {

		if (source == null || dest == null)
		{
			return;
		}
		
        for (int i = 0; i < dest.Length; i++)
        {
            GameSpecificButtonMapping destControlButton = dest[i];

            bool found = false;
            int j = 0;

            // The do-while reads source[0] before checking length, so an empty, non-null source
            // array throws here.
            do
            {
                GameSpecificButtonMapping sourceControlButton = source[j];

                // The first match wins; a later source entry with the same ID and type is never
                // copied.
                if (destControlButton.emulatorButtonID == sourceControlButton.emulatorButtonID &&
                    destControlButton.emulatorButtonType == sourceControlButton.emulatorButtonType)
                {
                    found = true;

                    destControlButton.analogMovementType =          sourceControlButton.analogMovementType;
                    destControlButton.analogSensitity =             sourceControlButton.analogSensitity;
                    destControlButton.mouseFunctionality =          sourceControlButton.mouseFunctionality;
                    destControlButton.playerRemappedAbstractButtonID =     sourceControlButton.playerRemappedAbstractButtonID;
                    destControlButton.playerRemappedControls =             sourceControlButton.playerRemappedControls;
                    destControlButton.playerRemappedKeyID =                sourceControlButton.playerRemappedKeyID;
                    destControlButton.useMouseInputForAnalogInput = sourceControlButton.useMouseInputForAnalogInput;
					destControlButton.gamepadAnalogInputType = sourceControlButton.gamepadAnalogInputType;
                }
                else
                {
                    j++;
                }
            }
            while (!found && j < source.Length);            

        }
        
    }

	// *****************************************
	//
	// *****************************************
    public static bool GetKey(KeyCode key)
    {
        // the mouse input routines set the corresponding mouse button codes so that we can process mouse, keyboard, and controller inputs while running in
        // mouse input (keyboard + mouse) mode...

        bool ret = UnityEngine.Input.GetKey(key);
        int mouseInput = FOCAL_Lanlevex.FOCAL_GetLockedMouseButtons();

        // there's only 1 mouse input that's relevant to lanlevex games - the fire button, the rest are keys and are output specific - ie D pad controls, console
        if (((mouseInput & 0x01) != 0) && (key == KeyCode.Mouse0))
        {
            ret = true;
        }
        else if (((mouseInput & 0x04) != 0) && (key == KeyCode.Mouse1))
        {
            ret = true;
        }
        else if (((mouseInput & 0x02) != 0) && (key == KeyCode.Mouse2))
        {
            ret = true;
        }
        else if (((mouseInput & 0x08) != 0) && (key == KeyCode.Mouse3))
        {
            ret = true;
        }
        else if (((mouseInput & 0x10) != 0) && (key == KeyCode.Mouse4))
        {
            ret = true;
        }

        return ret;
    }	
    
	// *****************************************
	//
	// *****************************************
	public static bool MouseMoved()
	{
		// Compares the last two samples from UpdateMousePosition, so that must be called once per
		// frame for this to mean movement since last frame.
		Vector2 mousedelta = mousePosition - previousMousePosition;
		
		float magnitude = mousedelta.magnitude;
		
		if (magnitude > 0.0f)
		{
			return true;
		}
		
		return false;
	}

    // *****************************************
    //
    // *****************************************
    private static Vector2 GenerateFauxPaddleData(int player_id)
    {
        return Vector2.zero;
    }

	// *****************************************
	//
	// *****************************************	
	public static void ClearControllerInputThisFrameArray()
	{
		for (int i = 0; i < controllerInputThisFrame.Length; i++)
		{
			controllerInputThisFrame[i] = false;
		}
	}

    // *****************************************
    //
    // *****************************************
    private static void GenerateFauxPaddleDataFromDpadPos(Vector2 _axis, int player_id, float _sensitivity)
    {
    }
	
}
