/// <summary>
/// Gives Major Havoc two console start buttons and a keyboard horizontal spinner source. A combined
/// FIRE_JUMP control sits at 32 on the arcade sprite, and SHIELD at 64 on the Alt_Button sprite.
/// </summary>
public class MajorHavoc_KeyboardLayout:UI_GameControlsLayout
{
	public MajorHavoc_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToHorizontalSpinnerSource(),
		    new DigitalButtonInputSource(32,"FIRE_JUMP","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		    new DigitalButtonInputSource(64,"SHIELD","Alt_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
