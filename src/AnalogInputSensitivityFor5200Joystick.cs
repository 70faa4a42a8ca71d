using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class AnalogInputSensitivityFor5200Joystick : MappableEmulatorButton
{
	public override bool IsBaseclass()
	{
		return false;
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}


	public override void Configure(ButtonSource button_source, int game_id, int player_id, Controls.ControlConfig current_config )
	{
		//Get buttonInfo for the current game and configuration
		UpdateButtonData(button_source, game_id, current_config, player_id);
		UpdateSensitvityNumber();
		ConfigureControlsPanel.RegisterEmulatorMappableButton(this);
	}

	public override void OnClick()
	{
		ConfigureControlsPanel.GetInstance().UpdateCurrentUIElementSelected(this);
	}

	public override void SetCurrentlySelectedButton(int direction)
	{
		//We are reusing this call to set the arrows of the counter select state

		if(sensitivityScript != null)
		{
            sensitivityScript.GainFocus();
		}
	}

	public override void GainFocus()
	{
		base.GainFocus();
		
		if(sensitivityScript != null)
		{
			sensitivityScript.GainFocus();
		}
	}

	public override void LoseFocus()
	{
		base.LoseFocus();
		
		if(sensitivityScript != null)
		{
			sensitivityScript.LoseFocus();
		}
	}

	public override bool HandleUIAction(UIAction action)
	{
        if(sensitivityScript != null)
        {
            bool done = sensitivityScript.HandleUIAction(action);
            return done;
        }

		return false;
	}



	void UpdateSensitvityNumber()
	{
		float sensitivity = GetAnalogSensitivityFromPlayerConfig();

		if(sensitivityScript != null)  //There is a chance that this could be null if not enough memory has been allocated to support all cells
		{
			// The stored value runs from 0 to 1; with max 10, a value of 0.5 shows as 5.
			int scaledResult = (int) ( sensitivity * (float) sensitivityScript.max);
			sensitivityScript.SetNumber(scaledResult);
		}
	}

	float GetAnalogSensitivityFromPlayerConfig()
	{
		GameButtonMapping bm = 	ButtonMappingManager.GetPlayerButtonMappings(this.playerID).gameButtonMapping[this.gameID];
		GameSpecificButtonMapping[] emuMapping = null;
		// 0.5 is used when no mapping matches this button's ID and type.
		float result = 0.5f;

		switch(this.currentConfig)
		{
		case Controls.ControlConfig.gamePadConfig:
			emuMapping = bm.gamepadButtonMappings;
			break;
			
		case Controls.ControlConfig.keyboardConfig:
			emuMapping = bm.keyboardButtonMappings;
			break;
			
		case Controls.ControlConfig.mouseConfig:
			emuMapping = bm.mouseButtonMappings;
			break;
		}

		//Now find the correct EmulatorButton
		for(int i = 0; i < emuMapping.Length; i++)
		{
			if(this.buttonSource != null && emuMapping[i] != null)
			{
				if(emuMapping[i].emulatorButtonID == this.buttonSource.emulatorButtonID)
				{
                    if( emuMapping[i].emulatorButtonType == this.buttonSource.emulatorButtonType)
                    {
					    result = emuMapping[i].analogSensitity;
                    }
				}
			}
		}

		return result;
	}
}
