using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings entry that stores the d-pad choice for a game in the player's gamepad mappings. Index 0
/// of the string set means keypad and index 1 means joystick, both when saving and when loading.
/// </summary>
public class DpadFunctionalityFor5200 : MappableEmulatorButton {
    public UI_DisplayStringSet stringSetScript;

    // function below is derived class specific as to determine that this is a
    // derived class
    public override bool IsBaseclass() { return false; }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    // NOTE: this function overrides the base class
    public override void SaveButtonInfo() {

        // Only gamepad mappings are written. Keyboard and mouse saves leave the stored mappings
        // unchanged.
        if (currentConfig == Controls.ControlConfig.gamePadConfig) {
            UpdatePlayerGampadButtonMappings();
        }
        else {
            // here if we saving keyboard or mouse config
            // No keyboard or mouse functionality available for this scenario
            // so do nothing
        }
    }

    /// <summary>
    /// Writes the chosen d-pad mode into every gamepad mapping entry that has both the same
    /// emulator button ID and the same button type as this entry's source.
    /// </summary>
    void UpdatePlayerGampadButtonMappings() {
        GameButtonMapping game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(
                                                playerID).gameButtonMapping[gameID];

        GameSpecificButtonMapping[] game_specific_mapping = game_button_mapping.gamepadButtonMappings;
        int arr_length = game_specific_mapping.Length;
        for(int i=0; i < arr_length; ++i) {
            // Matching needs both ID and type, because layouts reuse the same bit under different
            // types. For example, 1<<2 is both "1P START" (console) and "ROTATE_LEFT" (control).
            if(game_specific_mapping[i].emulatorButtonID == buttonSource.emulatorButtonID &&
               game_specific_mapping[i].emulatorButtonType == buttonSource.emulatorButtonType) {

                // update button so long as it's remappable 
                if(buttonInfo.Remappable == true) {

                    // With no string set, or an index other than 0 or 1, the stored mode is left
                    // as it was.
                    if(stringSetScript != null) {
                        int index = stringSetScript.GetInternalIndex();
                        switch (index) {
                            case 0: {
                                    game_specific_mapping[i].analogMovementType = AnalogMovementFunctionality.LANLEVEX_5200_DPAD_KEYPAD;
                                    break;
                                }
                            case 1: {
                                    game_specific_mapping[i].analogMovementType = AnalogMovementFunctionality.LANLEVEX_5200_DPAD_JOYSTICK;
                                    break;
                                }

                            default:
                                break;
                        }
                    }
                }
            }
        }
    }

    //=============================================
    // ONCLICK
    // A ui button is pushed, select it.
    //=============================================
    public override void OnClick() {
        ConfigureControlsPanel.GetInstance().UpdateCurrentUIElementSelected(this);
    }

    //=====================================================
    // Configure
    // Assign the button state in the UI to the button type
    //=====================================================
    public override void Configure(ButtonSource button_source, int game_id,
                                   int player_id, Controls.ControlConfig current_config) {
        // Button data must be set before the widget is initialised, because the index lookup reads
        // playerID, gameID, currentConfig and buttonSource.
        UpdateButtonData(button_source, game_id, current_config, player_id);
        InitializeDisplayStringWidget();
        ConfigureControlsPanel.RegisterEmulatorMappableButton(this);
    }

    /// <summary>
    /// The string set follows this entry's focus so that its highlight matches the selected row.
    /// </summary>
    public override void GainFocus() {
        base.GainFocus();
        if (stringSetScript != null) {
            stringSetScript.GainFocus();
        }
    }

    public override void LoseFocus() {
        base.LoseFocus();
        if (stringSetScript != null) {
            stringSetScript.LoseFocus();
        }
    }

    // we are going to use functions from within UI_FocusStateObject
    // to highlight a non-selected object
    public override void SetCurrentlySelectedButton(int direction) {
        // inform the string set that it has been highlighted
        // even though not specifically selected
        if (stringSetScript != null) {
            // Only the string set is highlighted here. The base focus state is not touched, so the
            // row shows as highlighted without being selected.
            stringSetScript.GainFocus();
        }
    }

    //====================================
    // HandleUIAction
    // There was a UI action detected
    // See if it's allowed to do something
    // Return false to deny the transition.
    //====================================
    public override bool HandleUIAction(UIAction action) {
        // Without a string set every UI action is denied, which blocks the transition.
        if (stringSetScript != null) {
            bool allow = stringSetScript.HandleUIAction(action);
            return allow;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Shows the stored mode when the panel opens, so that a save with no change writes the same
    /// value back.
    /// </summary>
    void InitializeDisplayStringWidget() {
        int index = GetStringIndexFromPlayerConfig();
        if (stringSetScript != null) {
            stringSetScript.SetInternalIndex(index);
        }
    }

    //============================================
    // GetStringIndexFromPlayerConfig 
    // poll the player config and return the index
    // corresponding to the button mapping found
    //============================================
    int GetStringIndexFromPlayerConfig() {
        // Reads the mappings for whichever config is running, unlike the save path, which only
        // handles gamepad.
        GameButtonMapping game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(
                                                playerID).gameButtonMapping[gameID];

        // Stays null if currentConfig matches none of the three cases below.
        GameSpecificButtonMapping[] game_specific_mapping = null;

        // the value that is eventually returned
        int return_val = 0;

        // return the appropriate button mapping corresponding
        // to the running config
        switch (currentConfig) {
            case Controls.ControlConfig.gamePadConfig: {
                    game_specific_mapping = game_button_mapping.gamepadButtonMappings;
                    break;
                }
            case Controls.ControlConfig.keyboardConfig: {
                    game_specific_mapping = game_button_mapping.keyboardButtonMappings;
                    break;
                }
            case Controls.ControlConfig.mouseConfig: {
                    game_specific_mapping = game_button_mapping.mouseButtonMappings;
                    break;
                }
        }

        // iterate through all GameSpecificButtonMappings corresponding
        // to particular emulator source id and type.
        int arr_length = game_specific_mapping.Length;
        // If several entries match, the last one decides the result. Entries with another movement
        // type leave the result unchanged.
        for (int i = 0; i < arr_length; ++i) {
            if ( (buttonSource != null) && (game_specific_mapping[i] != null) &&
                 (game_specific_mapping[i].emulatorButtonID == buttonSource.emulatorButtonID) &&
                 (game_specific_mapping[i].emulatorButtonType == buttonSource.emulatorButtonType) ) {

                AnalogMovementFunctionality analogMovementType = game_specific_mapping[i].analogMovementType;
                switch(analogMovementType) {
                    case AnalogMovementFunctionality.LANLEVEX_5200_DPAD_KEYPAD: {
                            return_val = 0;
                            break;
                        }
                    case AnalogMovementFunctionality.LANLEVEX_5200_DPAD_JOYSTICK: {
                            return_val = 1;
                            break;
                        }
                    default: {
                            break;
                        }
                }
            }
        }
        // Defaults to 0 (keypad) when no entry matches or the stored type is neither 5200 d-pad
        // mode.
        return return_val;
    }


}
