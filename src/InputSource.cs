/// <summary>
/// Defines six input sources that each group several buttons under one sprite and text label: every
/// constructor sets a sprite name, a label and a buttonSources array. The keyboard variants list
/// one ButtonSource per direction, using 1 for UP, 2 for DOWN, 4 for LEFT and 8 for RIGHT. The
/// paddle takes only 4 and 8, the vertical spinner only 1 and 2, and the light gun all four. Each
/// gamepad variant instead holds a single entry with value -1, named after its label. Both vertical
/// spinner sources take the sprite name as a parameter, which defaults to "Spinner".
/// </summary>
public class KeyboardToVerticalSpinnerSource:InputSource
{
	public KeyboardToVerticalSpinnerSource(string sprite_name = "Spinner")
	{
		this.spriteName = sprite_name;
		this.inputSourceTextLabel = "MOVE";
		
		this.buttonSources = new ButtonSource[]
		{
			new ButtonSource(1,"UP",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
			new ButtonSource(2,"DOWN",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}

public class GamepadToVerticalSpinnerSource:InputSource
{
	public GamepadToVerticalSpinnerSource(string sprite_name = "Spinner")
	{
		this.spriteName = sprite_name;
		this.inputSourceTextLabel = "MOVE";
		
		this.buttonSources = new ButtonSource[]
		{
			new ButtonSource(-1,"MOVE",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}

public class KeyboardToPaddleSource:InputSource
{
	public KeyboardToPaddleSource()
	{
		this.spriteName = "Paddle";
		this.inputSourceTextLabel = "MOVE";
		
		this.buttonSources = new ButtonSource[]
		{
			new ButtonSource(4,"LEFT",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
			new ButtonSource(8,"RIGHT",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}

public class GamepadToPaddleSource:InputSource
{
	public GamepadToPaddleSource()
	{
		this.spriteName = "Paddle";
		this.inputSourceTextLabel = "MOVE";
		
		this.buttonSources = new ButtonSource[]
		{
			new ButtonSource(-1,"MOVE",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}

public class GamepadToFauxLightGunSource:InputSource
{
	public GamepadToFauxLightGunSource()
	{
		this.spriteName = "LightGun";
		this.inputSourceTextLabel = "AIM";
		
		this.buttonSources = new ButtonSource[]
		{
			new ButtonSource(-1,"AIM",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}

public class KeyboardToFauxLightGunSource:InputSource
{
	public KeyboardToFauxLightGunSource()
	{
		this.spriteName = "LightGun";
		this.inputSourceTextLabel = "AIM";
		
		this.buttonSources = new ButtonSource[]
		{
			new ButtonSource(1,"UP",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
			new ButtonSource(2,"DOWN",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
			new ButtonSource(4,"LEFT",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
			new ButtonSource(8,"RIGHT",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
		};
	}
}
