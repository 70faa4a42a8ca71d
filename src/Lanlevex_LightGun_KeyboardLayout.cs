/// <summary>
/// Pairs the keyboard faux light-gun aim source with one FIRE control at 32 that uses the
/// Keypad_Button sprite.
/// </summary>
public class Lanlevex_LightGun_KeyboardLayout:UI_GameControlsLayout
{
	public Lanlevex_LightGun_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
			new KeyboardToFauxLightGunSource(),
		    new DigitalButtonInputSource(32,"FIRE","Keypad_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
