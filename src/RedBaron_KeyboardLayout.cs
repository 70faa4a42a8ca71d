/// <summary>
/// Sets up Red Baron with one start button, a keyboard analog joystick built with the labels DIVE,
/// CLIMB, LEFT and RIGHT where Black Widow passes null, and FIRE at 32.
/// </summary>
public class RedBaron_KeyboardLayout:UI_GameControlsLayout
{
	public RedBaron_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToAnalogJoystickInputSource(new string[]{"DIVE","CLIMB","LEFT","RIGHT"}),
		    new DigitalButtonInputSource(32,"FIRE","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
