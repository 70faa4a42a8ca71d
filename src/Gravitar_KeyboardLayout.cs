/// <summary>
/// Maps Gravitar to seven digital buttons: console starts at 4 and 8, then the controls THRUST 1,
/// ROTATE_LEFT 4, ROTATE_RIGHT 8, FIRE 32 and TRACTOR 64. The start and rotate entries share values
/// 4 and 8 and differ only in button type, and no control uses 2.
/// </summary>
public class Gravitar_KeyboardLayout:UI_GameControlsLayout
{
	public Gravitar_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(1,"THRUST","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(4,"ROTATE_LEFT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(8,"ROTATE_RIGHT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(32,"FIRE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(64,"TRACTOR","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
