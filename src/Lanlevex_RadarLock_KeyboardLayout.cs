/*
 * Sets up Radar Lock with the keyboard Lanlevex joystick, a 2600-style FIRE button at 32, and four
 * keypad-sprite buttons for weapons and thrust.
 */
using UnityEngine;

public class Lanlevex_RadarLock_KeyboardLayout:UI_GameControlsLayout
{
	public Lanlevex_RadarLock_KeyboardLayout()
	{
		// The four keypad buttons take 64, 128, 256 and 512 in listed order, each doubling the
		// last, above FIRE's 32.
		this.inputSources = new InputSource[]
		{
			new KeyboardToLanlevexJoystickInputSource(),
		    new DigitalButtonInputSource(32,"FIRE","2600_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(64,"GUILDED MISSILES","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(128,"MACHINE GUN","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(256,"PROXIMITY MISSILES","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(512,"THRUST","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
