/// <summary>
/// Pairs the keyboard paddle source, which uses 4 and 8, with a FIRE control at 32.
/// </summary>
public class Lanlevex_Paddle_KeyboardLayout:UI_GameControlsLayout
{
	public Lanlevex_Paddle_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
			new KeyboardToPaddleSource(),
		    new DigitalButtonInputSource(32,"FIRE","Paddle_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
