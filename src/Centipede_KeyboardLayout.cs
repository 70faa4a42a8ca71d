/// <summary>
/// Gives Centipede two console start buttons with the Start_Button sprite, a keyboard-driven
/// trackball source and a FIRE control at 32. Millipede differs only in its start-button sprites.
/// </summary>
public class Centipede_KeyboardLayout:UI_GameControlsLayout
{
	public Centipede_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToTrackballInputSource(),
		    new DigitalButtonInputSource(32,"FIRE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
