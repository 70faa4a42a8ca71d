/*
 * Sets up Star Raiders with the keyboard Lanlevex joystick, a FIRE button at 32 drawn as a 2600
 * button, and five keypad-sprite function keys.
 */
using UnityEngine;

public class Lanlevex_StarRaiders_KeyboardLayout:UI_GameControlsLayout
{
	public Lanlevex_StarRaiders_KeyboardLayout()
	{
		// The function keys run from 64 (FORE VIEW) to 1024 (SHIELDS ON/OFF), doubling at each
		// entry in listed order, so none overlaps FIRE's 32.
		this.inputSources = new InputSource[]
		{
			new KeyboardToLanlevexJoystickInputSource(),
		    new DigitalButtonInputSource(32,"FIRE","2600_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(64,"FORE VIEW","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(128,"GALACTIC MAP","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(256,"HYPERWARP","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(512,"COMPUTER ON/OFF","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(1024,"SHIELDS ON/OFF","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
