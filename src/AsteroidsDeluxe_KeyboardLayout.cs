/*
 * Defines the Asteroids Deluxe keyboard controls as seven digital buttons: two console starts and
 * five ship controls, each with a value, label, sprite and button type.
 */
using UnityEngine;

public class AsteroidsDeluxe_KeyboardLayout:UI_GameControlsLayout
{
	public AsteroidsDeluxe_KeyboardLayout()
	{
		// Values 4 and 8 each serve both a start button and a rotate button, and only the button
		// type separates each pair.
		this.inputSources = new InputSource[]
		{
			new DigitalButtonInputSource(4,"1P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),
		    new DigitalButtonInputSource(8,"2P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE,"NONE"),
		    new DigitalButtonInputSource(1,"THRUST","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		    new DigitalButtonInputSource(2,"SHIELD","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		    new DigitalButtonInputSource(4,"ROTATE_LEFT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		    new DigitalButtonInputSource(8,"ROTATE_RIGHT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		    new DigitalButtonInputSource(32,"FIRE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),
		};
	}
}
