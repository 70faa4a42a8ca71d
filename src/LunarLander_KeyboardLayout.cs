/// <summary>
/// Maps Lunar Lander to a console start button at 4 and a CHANGE_GAME console button at 1. Thrust
/// up and down sit at 1 and 2 on the Analog_Button sprite, rotation at 4 and 8, and ABORT at 32.
/// Values 1 and 4 each appear twice, once per button type.
/// </summary>
public class LunarLander_KeyboardLayout:UI_GameControlsLayout
{
	public LunarLander_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(1,"CHANGE_GAME","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(1,"INCREASE THRUST","Analog_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(2,"DECREASE THRUST","Analog_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(4,"ROTATE_LEFT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(8,"ROTATE_RIGHT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(32,"ABORT","Alt_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
