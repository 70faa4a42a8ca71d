/// <summary>
/// Gives Pong two console start buttons and a keyboard vertical spinner source with its default
/// sprite, and no other control buttons.
/// </summary>
public class Pong_KeyboardLayout:UI_GameControlsLayout
{
	public Pong_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToVerticalSpinnerSource(),
		};
	}
}
