/// <summary>
/// Gives Warlords two console start buttons drawn as arcade buttons, a keyboard horizontal spinner
/// source, and a single CATCH control at 32.
/// </summary>
public class Warlords_KeyboardLayout:UI_GameControlsLayout
{
	public Warlords_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToHorizontalSpinnerSource(),
		    new DigitalButtonInputSource(32,"CATCH","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
