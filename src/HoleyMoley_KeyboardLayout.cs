/*
 * Lays out Holey Moley as a nine-key keypad, with every key a control-type digital button using
 * the Keypad_Button sprite, listed 1 through 9.
 */
using UnityEngine;

public class HoleyMoley_KeyboardLayout:UI_GameControlsLayout
{
	public HoleyMoley_KeyboardLayout()
	{
		// Each key's value is a sum of 1, 2, 4 and 8, which the keyboard light-gun source labels
		// UP, DOWN, LEFT and RIGHT. Key 1 is 5 (UP plus LEFT), key 9 is 10 (DOWN plus RIGHT), and
		// the centre key 5 is 32 alone.
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(5,"1","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(1,"2","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(9,"3","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(4,"4","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(32,"5","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(8,"6","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(6,"7","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(2,"8","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(10,"9","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
