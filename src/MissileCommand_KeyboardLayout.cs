/// <summary>
/// Gives Missile Command two console start buttons, a keyboard-driven trackball source, and three
/// arcade-sprite control buttons: ALPHA, DELTA and OMEGA at 32, 64 and 128. Those values double in
/// listed order, starting where other layouts place FIRE.
/// </summary>
public class MissileCommand_KeyboardLayout:UI_GameControlsLayout
{
	public MissileCommand_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			
			new KeyboardToTrackballInputSource(),
		    new DigitalButtonInputSource(32,"ALPHA","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(64,"DELTA","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(128,"OMEGA","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
