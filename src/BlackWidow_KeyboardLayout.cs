/// <summary>
/// Sets up Black Widow with two console start buttons, a keyboard-driven analog joystick built with
/// null labels, and its matching fire source.
/// </summary>
public class BlackWidow_KeyboardLayout:UI_GameControlsLayout
{
	public BlackWidow_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Start_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToAnalogJoystickInputSource(null),
			new KeyboardToAnalogJoystickFireInputSource(),
		};
	}
}
