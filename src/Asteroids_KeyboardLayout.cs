/*
 * Defines the Asteroids keyboard controls. The list matches Asteroids Deluxe except that value 2
 * is HYPERSPACE instead of SHIELD.
 */
using UnityEngine;

public class Asteroids_KeyboardLayout:UI_GameControlsLayout
{
	public Asteroids_KeyboardLayout()
	{
		// Each entry passes a trailing "NONE" string, which only the two Asteroids layouts do. The
		// start and rotate buttons again share values 4 and 8 across button types.
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),
		    new DigitalButtonInputSource(8,"2P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),
		    new DigitalButtonInputSource(1,"THRUST","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		    new DigitalButtonInputSource(2,"HYPERSPACE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		    new DigitalButtonInputSource(4,"ROTATE_LEFT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		    new DigitalButtonInputSource(8,"ROTATE_RIGHT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		    new DigitalButtonInputSource(32,"FIRE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		};
	}
}
