/// <summary>
/// Gives Super Breakout two console start buttons, a keyboard horizontal spinner source, SERVE at
/// 32 and CHANGE_GAME at 64. Unlike in Lunar Lander, CHANGE_GAME here is a control-type button, not
/// a console one.
/// </summary>
public class SuperBreakout_KeyboardLayout:UI_GameControlsLayout
{
	public SuperBreakout_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToHorizontalSpinnerSource(),
		    new DigitalButtonInputSource(32,"SERVE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(64,"CHANGE_GAME","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
