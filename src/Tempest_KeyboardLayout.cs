/// <summary>
/// Gives Tempest two console start buttons with the Start_Button sprite, a keyboard horizontal
/// spinner source, and two arcade-sprite control buttons: FIRE at 32 and SUPERZAPPER at 64.
/// </summary>
public class Tempest_KeyboardLayout:UI_GameControlsLayout
{
	public Tempest_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToHorizontalSpinnerSource(),
		    new DigitalButtonInputSource(32,"FIRE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(64,"SUPERZAPPER","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
