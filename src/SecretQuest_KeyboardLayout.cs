/*
 * Gives Secret Quest the keyboard Lanlevex joystick plus two 2600-sprite control buttons: FIRE at
 * 32 and STATUS ON/OFF at 64.
 */
using UnityEngine;

public class SecretQuest_KeyboardLayout:UI_GameControlsLayout
{
	public SecretQuest_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
			new KeyboardToLanlevexJoystickInputSource(),
		    new DigitalButtonInputSource(32,"FIRE","2600_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(64,"STATUS ON/OFF","2600_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
