/*
 * A settings widget that switches an analog movement option between absolute and relative modes.
 * Its label is localized and depends on the parent button's control config. Left and Right flip
 * the mode. Up and Down hand focus to neighbouring widgets through the parent
 * MappableEmulatorButton. The selector image is hidden at Start and shown from GainFocus until
 * LoseFocus.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnalogMovementToggle : MonoBehaviour
{
	
	public MappableEmulatorButton parentEmulatorButton;
	/// <summary>
	/// Holds the enum's zero value until SetInputMode is called. The label shows the stored mode
	/// only after UpdateTextDisplay runs.
	/// </summary>
	private AnalogMovementFunctionality inputMode;

	public Text inputTextLabel;

	public Image selectorImage;

	// Use this for initialization
	void Start ()
	{
		UpdateTextDisplay();
		if (selectorImage != null)
		{
			selectorImage.gameObject.SetActive(false);
		}
	}

	public void GainFocus()
	{
		if (selectorImage != null)
		{
			selectorImage.gameObject.SetActive(true);
		}
	}

	public void LoseFocus()
	{
		if (selectorImage != null)
		{
			selectorImage.gameObject.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void UpdateTextDisplay()
	{
		// Mouse config uses inertia wording: Absolute shows "no_inertia" and Relative shows
		// "inertia". Other configs show the mode name. A value outside these two cases leaves the
		// label unchanged.
		if(parentEmulatorButton.currentConfig == Controls.ControlConfig.mouseConfig)
		{
			switch(inputMode)
			{
				case AnalogMovementFunctionality.AnalogMovementAbsolute:
					inputTextLabel.text = FOCAL_Lanlevex.Loc("no_inertia");
					break;
				case AnalogMovementFunctionality.AnalogMovementRelative:
					inputTextLabel.text = FOCAL_Lanlevex.Loc("inertia");
					break;
			}
		}
		else
		{
			switch(inputMode)
			{
				case AnalogMovementFunctionality.AnalogMovementAbsolute:
					inputTextLabel.text = FOCAL_Lanlevex.Loc("Absolute");
					break;
				case AnalogMovementFunctionality.AnalogMovementRelative:
					inputTextLabel.text = FOCAL_Lanlevex.Loc("Relative");
					break;
			}
		}
	}

	/// <summary>
	/// Stores the mode only, so the label is not refreshed here.
	/// </summary>
	public void SetInputMode(AnalogMovementFunctionality input_mode)
	{
		inputMode = input_mode;
	}

	public AnalogMovementFunctionality GetInputMode()
	{
		return inputMode;
	}
	public void ToggleInputMode()
	{
		// Each branch swaps to the other mode, plays the switch sound and redraws the label. Any
		// other value does nothing and plays no sound.
		switch(inputMode)
		{
		case AnalogMovementFunctionality.AnalogMovementAbsolute:
			inputMode = AnalogMovementFunctionality.AnalogMovementRelative;
			GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
			UpdateTextDisplay();
			break;
		case AnalogMovementFunctionality.AnalogMovementRelative:
			inputMode = AnalogMovementFunctionality.AnalogMovementAbsolute;
			GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
			UpdateTextDisplay();
			break;
		}
	}

	/// <summary>
	/// Returns true when the action is consumed and false for any other action. Left and Right both
	/// toggle because there are only two modes.
	/// </summary>
	public bool HandleUIAction(UIAction action)
	{
		switch(action)
		{
			case UIAction.Up:
				GiveFocusToMappableEmulatorButton();
				return true;

			case UIAction.Down:
				GiveFocusToAnalogSensitivity();
				return true;

			case UIAction.Left:
				ToggleInputMode();
				return true;

			case UIAction.Right:
				ToggleInputMode();
				return true;
			
		}
		return false;
	}

	/// <summary>
	/// LoseFocus runs after focus moves, so this widget's selector image is hidden.
	/// </summary>
	private void GiveFocusToMappableEmulatorButton()
	{
		GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
		parentEmulatorButton.SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);
		LoseFocus();
	}

	private void GiveFocusToAnalogSensitivity()
	{
		GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
		parentEmulatorButton.SetActiveUIElement(ActiveUIWidget.UI_AnalogSensitivity);
		LoseFocus();
	}	
}
