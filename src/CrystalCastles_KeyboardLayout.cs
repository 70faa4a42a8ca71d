/// <summary>
/// Gives Crystal Castles two console start buttons drawn with the Arcade_Button sprite, a
/// keyboard-driven trackball source, and one control button at value 32 labelled JUMP.
/// </summary>
public class CrystalCastles_KeyboardLayout:UI_GameControlsLayout
{
	public CrystalCastles_KeyboardLayout()
	{
		this.inputSources = new InputSource[]
		{
		    new DigitalButtonInputSource(4,"1P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
		    new DigitalButtonInputSource(8,"2P START","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE),
			
			new KeyboardToTrackballInputSource(),
		    new DigitalButtonInputSource(32,"JUMP","Arcade_Button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
