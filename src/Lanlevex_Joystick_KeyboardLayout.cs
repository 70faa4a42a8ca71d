/// <summary>
/// Pairs the keyboard Lanlevex joystick source with a single FIRE control at 32, drawn with the
/// 2600_Button sprite.
/// </summary>
public class Lanlevex_Joystick_KeyboardLayout:UI_GameControlsLayout
{
	public Lanlevex_Joystick_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
			new KeyboardToLanlevexJoystickInputSource(),
		    new DigitalButtonInputSource(32,"FIRE","2600_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
