/// <summary>
/// Gives Millipede two console start buttons drawn with the Arcade_Button sprite, a keyboard-driven
/// trackball source, and a single FIRE control at 32.
/// </summary>
public class Millipede_KeyboardLayout:UI_GameControlsLayout
{
	public Millipede_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToTrackballInputSource(),
		    new DigitalButtonInputSource(32,"FIRE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
