/// <summary>
/// Maps Space Duel to seven digital buttons, all with the Arcade_Button sprite: console starts at 4
/// and 8, then THRUST 1, SHIELD 2, rotate left and right at 4 and 8, and FIRE 32. The values match
/// Asteroids Deluxe, which instead draws its starts with Start_Button and passes a trailing NONE.
/// </summary>
public class SpaceDuel_KeyboardLayout:UI_GameControlsLayout
{
	public SpaceDuel_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(1,"THRUST","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(2,"SHIELD","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(4,"ROTATE_LEFT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(8,"ROTATE_RIGHT","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(32,"FIRE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
