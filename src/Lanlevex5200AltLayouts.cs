/*
 * Builds one static table that maps integer keys to pairs of alternate control layouts, one for a
 * gamepad and one for a keyboard, with each pair wrapped in ALT_LAYOUTS. Each nested layout class
 * does all its work in its constructor. The constructor fills the inherited inputSources array
 * with button, joystick, spinner or setting entries, which reuse a small set of icon names and
 * button-type values. The table is a static field initializer, so every entry and its layout
 * objects are built once, before layoutData is first read, and are then shared by all readers.
 * Lookups go through Hashtable, so callers get an object back and must cast it to ALT_LAYOUTS, and
 * a key that is not present yields null.
 */
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Holds no instance state; everything hangs off the static layoutData table. Its keys are boxed
/// int values, so a lookup with a long or another numeric type finds nothing even when the number
/// matches. Twelve keys are filled, and they are not contiguous. Key 142 pairs a null gamepad
/// layout with a keyboard layout, so code that reads mGamepadLayout from an entry must allow for
/// null.
/// </summary>
internal class Lanlevex5200AltLayouts
{
	// List of games and their alternate keyboard/gamepad mappings:
	public static Hashtable layoutData = new Hashtable {
		{126, new ALT_LAYOUTS(new ALT_FireTruck_GamepadLayout(),
							  new ALT_FireTruck_KeyboardLayout())},

		{134, new ALT_LAYOUTS(new ALT_Lanlevex5200_Asteroids_GamepadLayout(),
							  new ALT_Lanlevex5200_Asteroids_KeyboardLayout())},

		{135, new ALT_LAYOUTS(new ALT_Lanlevex5200_Centipede_GamepadLayout(),
							  new ALT_Lanlevex5200_Centipede_KeyboardLayout())},

		{139, new ALT_LAYOUTS(new ALT_Lanlevex5200_Millipede_GamepadLayout(),
							  new ALT_Lanlevex5200_Millipede_KeyboardLayout())},

		{141, new ALT_LAYOUTS(new ALT_Lanlevex5200_MissileCommand_GamepadLayout(),
							  new ALT_Lanlevex5200_MissileCommand_KeyboardLayout())},

		{142, new ALT_LAYOUTS(null,
							  new ALT_Lanlevex5200_RS_Baseball_KeyboardLayout())},

		{143, new ALT_LAYOUTS(new ALT_Lanlevex5200_RS_Basketball_GamepadLayout(),
							  new ALT_Lanlevex5200_RS_Basketball_KeyboardLayout())},

		{144, new ALT_LAYOUTS(new ALT_Lanlevex5200_RS_Football_GamepadLayout(),
							  new ALT_Lanlevex5200_RS_Football_KeyboardLayout())},

		{145, new ALT_LAYOUTS(new ALT_Lanlevex5200_RS_Soccer_GamepadLayout(),
							  new ALT_Lanlevex5200_RS_Soccer_KeyboardLayout())},

		{146, new ALT_LAYOUTS(new ALT_Lanlevex5200_RS_Tennis_GamepadLayout(),
							  new ALT_Lanlevex5200_RS_Tennis_KeyboardLayout())},

		{148, new ALT_LAYOUTS(new ALT_Lanlevex5200_SuperBreakout_GamepadLayout(),
							  new ALT_Lanlevex5200_SuperBreakout_KeyboardLayout())},

		{149, new ALT_LAYOUTS(new ALT_Lanlevex5200_XariArena_GamepadLayout(),
							  new ALT_Lanlevex5200_XariArena_KeyboardLayout())},
	};

	/// <summary>
	/// Gamepad layout with one fire button and one analog sensitivity setting. The Centipede,
	/// Millipede and Missile Command gamepad classes below build the same two entries, so keeping
	/// them alike means editing all four.
	/// </summary>
	public class ALT_Lanlevex5200_Asteroids_GamepadLayout : UI_GameControlsLayout
	{
		/// <summary>
		/// Creates new InputSource objects on each call, so two instances of this layout never
		/// share entries. The copy held in layoutData is the one built by the static initializer.
		/// </summary>
		public ALT_Lanlevex5200_Asteroids_GamepadLayout()
		{
			// The fire button is the RetroPad RETROK_l id cast to int, labelled FIRE and shown
			// with the Paddle_Button icon as a control-type button. The sensitivity entry takes no
			// RetroPad id, only its label, the Trackball icon and its own emulator button type.
			// Unlike the keyboard twin, this layout has no joystick source.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "FIRE",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new Lanlevex5200SensitivitySetting("SENSITIVITY",
												"Trackball",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY)
			};
		}
	}
	/// <summary>
	/// Same two entries as the Asteroids gamepad layout: RETROK_l as FIRE, and a sensitivity
	/// setting shown with the Trackball icon.
	/// </summary>
	public class ALT_Lanlevex5200_Centipede_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_Centipede_GamepadLayout()
		{
			// Only the gamepad form carries Lanlevex5200SensitivitySetting; the Centipede keyboard
			// layout replaces it with a keyboard-driven joystick source.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "FIRE",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new Lanlevex5200SensitivitySetting("SENSITIVITY",
												"Trackball",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY)
			};
		}
	}
	/// <summary>
	/// Identical in content to the Asteroids and Centipede gamepad layouts; only the key it is
	/// stored under, 139, tells it apart.
	/// </summary>
	public class ALT_Lanlevex5200_Millipede_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_Millipede_GamepadLayout()
		{
			// Fire on RETROK_l first, then the Trackball sensitivity setting, in the same order as
			// its three siblings.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "FIRE",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new Lanlevex5200SensitivitySetting("SENSITIVITY",
												"Trackball",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY)
			};
		}
	}
	/// <summary>
	/// Fourth copy of the fire-plus-sensitivity gamepad layout, stored under key 141.
	/// </summary>
	public class ALT_Lanlevex5200_MissileCommand_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_MissileCommand_GamepadLayout()
		{
			// The last argument of the fire button is NONE, as in every other fire-button layout,
			// while the sports layouts further down pass 5200KeypadButton there.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "FIRE",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new Lanlevex5200SensitivitySetting("SENSITIVITY",
												"Trackball",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY)
			};
		}
	}
	/// <summary>
	/// Differs from the four fire-button gamepad layouts above only in the button label, serve
	/// instead of FIRE. The RETROK_l id, icon and sensitivity setting are unchanged.
	/// </summary>
	public class ALT_Lanlevex5200_SuperBreakout_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_SuperBreakout_GamepadLayout()
		{
			// Keeps RETROK_l as the single digital button, so serve sits on the same input as fire
			// in the other analog games.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "serve",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new Lanlevex5200SensitivitySetting("SENSITIVITY",
												"Trackball",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY)
			};
		}
	}

	/// <summary>
	/// Keyboard counterpart of the Asteroids gamepad layout. A keyboard-to-joystick source stands
	/// in for the analog control and is listed first, followed by the same RETROK_l fire button. No
	/// sensitivity setting is offered.
	/// </summary>
	public class ALT_Lanlevex5200_Asteroids_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_Asteroids_KeyboardLayout()
		{
			// The joystick source takes only an icon name, 5200_Joystick, which every keyboard
			// layout for the 5200 games in this table reuses.
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "FIRE",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),
			};
		}
	}
	/// <summary>
	/// Same joystick-plus-fire pair as the Asteroids keyboard layout, stored with the Centipede
	/// gamepad layout under key 135.
	/// </summary>
	public class ALT_Lanlevex5200_Centipede_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_Centipede_KeyboardLayout()
		{
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "FIRE",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),
			};
		}
	}
	/// <summary>
	/// Same joystick-plus-fire pair, paired with the Millipede gamepad layout under key 139.
	/// </summary>
	public class ALT_Lanlevex5200_Millipede_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_Millipede_KeyboardLayout()
		{
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "FIRE",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),
			};
		}
	}
	/// <summary>
	/// Same joystick-plus-fire pair, paired with the Missile Command gamepad layout under key 141.
	/// </summary>
	public class ALT_Lanlevex5200_MissileCommand_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_MissileCommand_KeyboardLayout()
		{
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "FIRE",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),
			};
		}
	}
	/// <summary>
	/// Keyboard twin of the Super Breakout gamepad layout; it keeps the serve label on RETROK_l and
	/// adds the keyboard joystick in front.
	/// </summary>
	public class ALT_Lanlevex5200_SuperBreakout_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_SuperBreakout_KeyboardLayout()
		{
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "serve",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),
			};
		}
	}

	/// <summary>
	/// The only layout in the table without a gamepad partner, because entry 142 stores null on the
	/// gamepad side.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Baseball_KeyboardLayout : UI_GameControlsLayout
	{
		/// <summary>
		/// Lists 15 entries: the joystick, two paddle buttons, ten numbered keypad keys, and the
		/// PAUSE and RESET keys. Only PAUSE uses the 5200_Half_Key_L icon, and every other keypad
		/// entry here uses 5200_Full_Key_L.
		/// </summary>
		public ALT_Lanlevex5200_RS_Baseball_KeyboardLayout()
		{
			// RETROK_k is throw and RETROK_l is switch player, the reverse of the basketball
			// layouts. KEYBOARD1 to KEYBOARD9 form a three by three grid: keys 1-3 give high
			// pitches, 4-6 medium and 7-9 low, and within each row the keys go curve, change-up,
			// fast. For example, KEYBOARD5 is the middle key, labelled change-up med.
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "throw",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "switch player",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD1, "curve high",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD2, "change-up high",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD3, "fast high",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD4, "curve ball med",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD5, "change-up med",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD6, "fast ball med",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD7, "curve ball low",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD8, "change-up low",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD9, "fast ball low",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD0, "no wind up/vistor skill",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD_PAUSE,
												"option/voice",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD_RESET,
												"home skill/wind up",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// RETROK_l throws and RETROK_k switches player. Only three keypad keys are mapped, all with
	/// the half-key icon and labelled basketball_1 to basketball_3.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Basketball_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_RS_Basketball_KeyboardLayout()
		{
			// The joystick entry comes first, then the paddle buttons, then keypad keys, the same
			// order used by the other sports keyboard layouts in this file.
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "throw",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "switch player",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD1, "basketball_1",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD2, "basketball_2",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD3, "basketball_3",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// RETROK_k is upper fire and RETROK_l is lower fire. Keypad keys 1 to 6 carry bare digit
	/// labels, while keys 7, 8, 9, 0, PAUSE and RESET are not mapped.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Football_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_RS_Football_KeyboardLayout()
		{
			// The six keypad entries match the football gamepad layout one for one, so a label
			// change there should be mirrored here.
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "upper fire",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "lower fire",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD1, "1",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD2, "2",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD3, "3",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD4, "4",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD5, "5",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD6, "6",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// RETROK_k gives a lofted kick and RETROK_l a ground kick. Keys 1-3 pick low, medium and high
	/// kicks, and key 4 switches player.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Soccer_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_RS_Soccer_KeyboardLayout()
		{
			// PAUSE carries the same ground kick label as the RETROK_l button, so two entries show
			// that text. Unlike the other sports layouts, it uses the full-key icon here.
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "lofted kick",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "ground kick",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD1, "low kick",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD2, "medium kick",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD3, "high kick",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD4, "switch player",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD_PAUSE, "ground kick",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// RETROK_k is backhand and RETROK_l is forehand. Only the PAUSE key of the keypad is mapped,
	/// labelled # of players/lob and shown with the half-key icon.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Tennis_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_RS_Tennis_KeyboardLayout()
		{
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "backhand",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "forehand",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD_PAUSE, "# of players/lob",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// No keypad keys are mapped: just the joystick source and two paddle buttons, extinguish on
	/// RETROK_k and reflect on RETROK_l.
	/// </summary>
	public class ALT_Lanlevex5200_XariArena_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_XariArena_KeyboardLayout()
		{
			// Passes 5200KeypadButton as the last argument even though no keypad entries follow,
			// the same value used by the sports layouts.
			inputSources = new InputSource[]
			{
				new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "extinguish",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "reflect",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}

	/// <summary>
	/// Gamepad form of the basketball layout. It has no joystick source and inserts a Dpad setting
	/// and a keypad highlight key between the two paddle buttons and the keypad keys. The Football,
	/// Soccer and Tennis gamepad layouts follow the same pattern.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Basketball_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_RS_Basketball_GamepadLayout()
		{
			// The highlight entry passes -4 as its first argument, where the digital buttons pass
			// a cast enum id, and it uses its own emulator button type. The keypad entries after
			// it match the basketball keyboard layout one for one.
			inputSources = new InputSource[]
			{

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "throw",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "switch player",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new Lanlevex5200DpadSetting("DURING PLAY IS",
												"Dpad",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),

				new Lanlevex5200HighlightKey(-4,
										"press_key",
										"5200_Highlighted_Key",
										ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD1, "basketball_1",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD2, "basketball_2",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD3, "basketball_3",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// Same paddle buttons and six digit keys as the football keyboard layout, with the joystick
	/// source swapped for the Dpad setting and highlight key.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Football_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_RS_Football_GamepadLayout()
		{
			// Upper fire stays on RETROK_k and lower fire on RETROK_l, so both forms of the
			// football layout put each action on the same input.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "upper fire",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "lower fire",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new Lanlevex5200DpadSetting("DURING PLAY IS",
												"Dpad",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),

				new Lanlevex5200HighlightKey(-4,
										"press_key",
										"5200_Highlighted_Key",
										ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD1, "1",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD2, "2",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD3, "3",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD4, "4",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD5, "5",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD6, "6",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// Mirrors the soccer keyboard layout entry for entry after the joystick, including PAUSE
	/// labelled ground kick, with the Dpad setting and highlight key inserted after the paddle
	/// buttons.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Soccer_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_RS_Soccer_GamepadLayout()
		{
			// The Dpad setting is labelled DURING PLAY IS and shown with the Dpad icon in all four
			// sports gamepad layouts that carry it.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "lofted kick",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "ground kick",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new Lanlevex5200DpadSetting("DURING PLAY IS",
												"Dpad",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),

				new Lanlevex5200HighlightKey(-4,
										"press_key",
										"5200_Highlighted_Key",
										ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD1, "low kick",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD2, "medium kick",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD3, "high kick",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD4, "switch player",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD_PAUSE, "ground kick",
												"5200_Full_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// Tennis gamepad layout: backhand and forehand buttons, the Dpad setting and highlight key,
	/// then the single PAUSE key for # of players/lob.
	/// </summary>
	public class ALT_Lanlevex5200_RS_Tennis_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_RS_Tennis_GamepadLayout()
		{
			// Keeps the half-key icon on PAUSE, matching the tennis keyboard layout.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "backhand",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "forehand",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new Lanlevex5200DpadSetting("DURING PLAY IS",
												"Dpad",
												ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING),

				new Lanlevex5200HighlightKey(-4,
										"press_key",
										"5200_Highlighted_Key",
										ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_KEYBOARD_PAUSE, "# of players/lob",
												"5200_Half_Key_L",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	/// <summary>
	/// Unlike the other sports gamepad layouts, this one has neither the Dpad setting nor the
	/// highlight key. It is therefore the XariArena keyboard layout without its joystick source.
	/// </summary>
	public class ALT_Lanlevex5200_XariArena_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_Lanlevex5200_XariArena_GamepadLayout()
		{
			// Extinguish stays on RETROK_k and reflect on RETROK_l, the same as in the keyboard
			// form.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_k, "extinguish",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),

				new DigitalButtonInputSource((int)RetroPadMap_intf.RETROK_l, "reflect",
												"Paddle_Button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"5200KeypadButton"),
			};
		}
	}
	
	/// <summary>
	/// Gamepad side of key 126, the only entry whose layouts are not named after the 5200. It uses
	/// RetroPad5200Map_intf ids throughout and passes NONE as the last argument of every button.
	/// </summary>
	public class ALT_FireTruck_GamepadLayout : UI_GameControlsLayout
	{
		public ALT_FireTruck_GamepadLayout()
		{
			// 1P START is console-type, while bell and TRACK_SELECT are control-type. Between them
			// sits a horizontal spinner source driven by the gamepad, shown with the icon_wheel
			// icon.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_1P_START, "1P START",
												"icon_arcade_button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,
												"NONE"),

				new GamepadToHorizontalSpinnerSource("icon_wheel"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_BELL, "bell",
												"icon_flat_button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_TRACK_SELECT, "TRACK_SELECT",
												"icon_silver_button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),
			};
		}
	}
	/// <summary>
	/// The keyboard side replaces the spinner with separate TURN LEFT and TURN RIGHT digital
	/// buttons that reuse the icon_wheel icon. It also replaces the single 1P START with three
	/// console buttons: 1P front, 2P start and 1P back.
	/// </summary>
	public class ALT_FireTruck_KeyboardLayout : UI_GameControlsLayout
	{
		public ALT_FireTruck_KeyboardLayout()
		{
			// Console-type entries come first, then control-type ones. The bell and TRACK_SELECT
			// entries are identical to those in the gamepad layout.
			inputSources = new InputSource[]
			{
				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_1P_FRONT, "start_1p_front",
												"icon_silver_button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,
												"NONE"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_2P_START, "2P START",
												"icon_silver_button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,
												"NONE"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_1P_BACK, "start_1p_back",
												"icon_silver_button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,
												"NONE"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_TURN_LEFT, "TURN LEFT",
												"icon_wheel",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_TURN_RIGHT, "TURN RIGHT",
												"icon_wheel",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_BELL, "bell",
												"icon_flat_button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),

				new DigitalButtonInputSource((int)RetroPad5200Map_intf.RETROK_5200_TRACK_SELECT, "TRACK_SELECT",
												"icon_silver_button",
												ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,
												"NONE"),
			};
		}
	}

	/// <summary>
	/// Plain pair of layouts stored as each layoutData value. It does no checks, so either field
	/// can be null, as the key 142 entry shows for the gamepad side.
	/// </summary>
	public class ALT_LAYOUTS
	{
		/// <summary>
		/// Layout used for the gamepad; null for key 142.
		/// </summary>
		public UI_GameControlsLayout mGamepadLayout;
		/// <summary>
		/// Layout used for the keyboard; every entry in layoutData sets it to a non-null object.
		/// </summary>
		public UI_GameControlsLayout mKeyboardLyout;

		/// <summary>
		/// Stores the references as given, so the layouts it holds are the same instances the
		/// static table built, shared by every user of that entry.
		/// </summary>
		public ALT_LAYOUTS(UI_GameControlsLayout gamepad, UI_GameControlsLayout keyboard)
		{
			mGamepadLayout = gamepad;
			mKeyboardLyout = keyboard;
		}
	}
}
