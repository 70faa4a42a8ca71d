/*
 * Builds the per-game control-mapping screen inside a scroll panel and tracks which mappable
 * button has focus. CreateInputWidgets clears the previous layout, picks the gamepad, keyboard or
 * mouse layout (or, for players after the first, an alternate one), stacks one widget per input
 * source, configures them, sizes the scroll content and focuses the first remappable button.
 * Widgets and buttons add themselves to two static lists through the Register methods, and the
 * selection index points into the button list. Static helpers let one button pass key, button and
 * analog swaps to its siblings and, for keyboard play, to other players' saved mappings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;


public class ConfigureControlsPanel : MonoBehaviour
{
	const int UN_SELECTED_UI_ELEMENT = -1;
	/// <summary>
	/// Displacements of this many units or less are ignored, so rounding noise in corner positions
	/// does not nudge the scroll content every frame.
	/// </summary>
	const float FLOAT_THRESHOLD = 0.5f;
	const float EDGE_BUFFER = 150f;

	public GameObject KeyboardLayoutGameObject;
	public GameObject GamepadLayoutGameObject;

	/// <summary>
	/// Filled through RegisterEmulatorMappableButton in registration order;
	/// currentUIElementSelected and firstSelectableControlButton are indices into this list, or -1
	/// for none.
	/// </summary>
	public static List<MappableEmulatorButton> mappableEmulatorButtons;

	//This is the content panel in the scroll window that all the widgets will need get attached to
	public GameObject inputSourceAnchor;
	
	//Prefabs that are used to create a new game specific control widget
	public GameObject oneInputSourcePrefab;
	public GameObject twoInputSourcePrefab;
	public GameObject fourInputSourcePrefab;

	public ButtonPanel scrollPanel;

	public List<GameObject> inputUIWidgets; //UI Widgets that draw the game specific controller layout
	/// <summary>
	/// Filled through RegisterInputSource and paired by index with the layout's input sources in
	/// ConfigureInputSources.
	/// </summary>
	private static List<UI_InputSource> inputSourceWidgets;

	private UI_GameControlsLayout controlsLayout;
	private List<InputSource> altGamePadlayout;  //Lanlevex 5200 controller has a third layout known as the alternate gamepad layout

	private int firstSelectableControlButton;
	private int currentUIElementSelected;
	/// <summary>
	/// Set by the first Awake only; the static helpers below reach the panel's game, player and
	/// configuration through it.
	/// </summary>
	private static ConfigureControlsPanel staticInstance;
	private int gameID;
	private int playerID;
	private Controls.ControlConfig currentConfig;

	public static ConfigureControlsPanel GetInstance()
	{
		return staticInstance;
	}

	void OnButtonClick(string buttonName, int id)
	{
		// While a button is capturing a new key or button, scroll clicks are dropped so they
		// cannot reach the selected button's HandleUIAction.
		if(MappableEmulatorButton.remappingActive == true)
		{
			return;
		}
		
		switch (buttonName)
		{
		case "ScrollUp":
			HandleUIAction(UIAction.Up);
			break;
		case "ScrollDown":
			HandleUIAction(UIAction.Down);
			break;
		}
	}

	void Awake()
	{
		// Only the first instance creates the shared static lists; a later Awake keeps both the
		// lists and the first instance.
		if (staticInstance == null)
		{
			staticInstance = this;
			inputSourceWidgets = new List<UI_InputSource>();
			mappableEmulatorButtons = new List<MappableEmulatorButton>();
		}

		currentUIElementSelected = UN_SELECTED_UI_ELEMENT;
		firstSelectableControlButton = UN_SELECTED_UI_ELEMENT;

		if(scrollPanel != null)
		{
			scrollPanel.SetCallback(OnButtonClick);
		}
	}


	public static void RegisterInputSource(UI_InputSource input_source)
	{
		inputSourceWidgets.Add(input_source);
	}

	public static void RegisterEmulatorMappableButton(MappableEmulatorButton button)
	{
		mappableEmulatorButtons.Add(button);
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void LateUpdate()
	{
		//Recenter the scroll window if required so that the current focussed widget is always in view.
		CheckFocusedWidgetIsInScreen();
	}

	/// <summary>
	/// Runs in LateUpdate, after this frame's Update calls. GetWorldCorners fills bottom-left,
	/// top-left, top-right, bottom-right, so index 1 is a top corner and index 0 a bottom one.
	/// </summary>
	void CheckFocusedWidgetIsInScreen()
	{
		if(currentUIElementSelected != UN_SELECTED_UI_ELEMENT)
		{
			//Get the four corners of the focussed widget
			Vector3[] widget_corners = new Vector3[4];
			RectTransform rectTran = mappableEmulatorButtons[currentUIElementSelected].gameObject.transform as RectTransform;
			rectTran.GetWorldCorners(widget_corners);

			//Get the four corners of the scroll panels view board viewing window
			Vector3[] inputPanel_corners = new Vector3[4];
			RectTransform inputPanelTran = this.transform as RectTransform;
			inputPanelTran.GetWorldCorners(inputPanel_corners);

			//Top of the scroll panel view window is the top left corner
			float top_of_scroll_panel = inputPanel_corners[1].y;  
			
			//Bottom of the scroll panel view window is the bottom left corner
			float bottom_of_scroll_panel = inputPanel_corners[0].y;  

			// A widget reaching above the window gives a negative difference that moves the
			// content down; for example a window top at 500 and a widget top at 560 give -60.
			if(widget_corners[1].y > top_of_scroll_panel)
			{
				float new_displacement = top_of_scroll_panel - widget_corners[1].y;

				if(Mathf.Abs(new_displacement) > FLOAT_THRESHOLD) //Ignore very small float errors
				{
					AdjustScrollWindow(new_displacement);
				}
			}

			// A widget below the window gives a positive difference that raises the content:
			// window bottom 100 and widget bottom 80 give +20.
			if(widget_corners[0].y < bottom_of_scroll_panel)
			{
				float new_displacement = bottom_of_scroll_panel - widget_corners[0].y;

				if(Mathf.Abs(new_displacement) > FLOAT_THRESHOLD) //Ignore very small float errors
				{
					AdjustScrollWindow(new_displacement);
				}
			}
		}
	}

	/// <summary>
	/// Puts the content's local y back to 0, the position the panel treats as aligned to the top.
	/// </summary>
	private void StartScrollLayerAlignedToTheTopOfTheViewWindow()
	{
		Vector3 displacement = inputSourceAnchor.transform.localPosition;
		displacement.y = 0f;
		inputSourceAnchor.transform.localPosition = displacement;
	}

	/// <summary>
	/// Returns the negated local y, so passing the result to AdjustScrollWindow brings y back to 0;
	/// for example y 240 gives -240.
	/// </summary>
	private float DistanceBetweenTopEdgeOfScrollLayerAndTopEdgeOfViewWindow()
	{
		Vector3 displacement = inputSourceAnchor.transform.localPosition;
		float pos_from_inputsource_anchor_to_window_top = 0f - displacement.y;
		return pos_from_inputsource_anchor_to_window_top;
	}

	/// <summary>
	/// Adds the amount to the content's local y, so a positive value moves it up; does nothing if
	/// no anchor is assigned.
	/// </summary>
	void AdjustScrollWindow(float vertical_displacement)
	{
		if(inputSourceAnchor != null)
		{
			Vector3 displacement = inputSourceAnchor.transform.localPosition;
			displacement.y += vertical_displacement;
			inputSourceAnchor.transform.localPosition = displacement;
		}
	}

	/// <summary>
	/// Picks the lowest index whose buttonInfo exists and is Remappable, making it both the current
	/// selection and the lower bound for SelectPreviousMappableButton; with no such button both
	/// stay -1.
	/// </summary>
	private void SearchForFirstMappableButton()
	{
		for(int i = 0; i < mappableEmulatorButtons.Count; i++)
		{
			if(mappableEmulatorButtons[i].buttonInfo != null && mappableEmulatorButtons[i].buttonInfo.Remappable)
			{
				currentUIElementSelected = i;
				firstSelectableControlButton = currentUIElementSelected;
				mappableEmulatorButtons[i].GainFocus();
				mappableEmulatorButtons[i].SetAsFirstMappableButton();
				return;
			}
		}
	}

	/// <summary>
	/// Looks the child up by reference, moves focus from the current index to it and stores its
	/// index; a child not in the list leaves the selection unchanged.
	/// </summary>
	public void UpdateCurrentUIElementSelected(MappableEmulatorButton child)
	{
		for(int i = 0; i < mappableEmulatorButtons.Count; i++)
		{
			if(mappableEmulatorButtons[i] != null && mappableEmulatorButtons[i] == child)
			{
				mappableEmulatorButtons[currentUIElementSelected].LoseFocus();
				currentUIElementSelected = i;
				mappableEmulatorButtons[currentUIElementSelected].GainFocus();
				return;
			}
		}
	}

	/// <summary>
	/// With no selection (-1) no button handles the action.
	/// </summary>
	public bool HandleUIAction(UIAction action)
	{
        bool done=false;
		if(currentUIElementSelected == UN_SELECTED_UI_ELEMENT)
			return done;
		done=mappableEmulatorButtons[currentUIElementSelected].HandleUIAction(action);
		return done;
	}

	/// <summary>
	/// Moves up one step unless already at the first remappable button; the -1 constant is passed
	/// through as the direction argument.
	/// </summary>
	public void SelectPreviousMappableButton()
	{
		if(currentUIElementSelected > firstSelectableControlButton)
		{
			currentUIElementSelected--;
			mappableEmulatorButtons[currentUIElementSelected].SetCurrentlySelectedButton(UN_SELECTED_UI_ELEMENT);
		}

		// Reaching the first button also scrolls the content fully back to the top, so
		// non-selectable widgets above it, which the focus check never scrolls to, come back into
		// view.
		if(currentUIElementSelected == firstSelectableControlButton)
		{
			//We're at the top of the scroll panel, so reset the scroll panel to the top
			float pos_from_inputsource_anchor_to_window_top = DistanceBetweenTopEdgeOfScrollLayerAndTopEdgeOfViewWindow();
			if(Mathf.Abs(pos_from_inputsource_anchor_to_window_top) > FLOAT_THRESHOLD)
			{
				AdjustScrollWindow(pos_from_inputsource_anchor_to_window_top);
			}
			mappableEmulatorButtons[currentUIElementSelected].SetCurrentlySelectedButton(UN_SELECTED_UI_ELEMENT);			
		}
	}

	/// <summary>
	/// Stops at the last index; when no move happens the last button is still re-selected with
	/// direction 1.
	/// </summary>
	public void SelectNextMappableButton()
	{
		if(currentUIElementSelected < mappableEmulatorButtons.Count-1)
		{
			currentUIElementSelected++;
		}
		mappableEmulatorButtons[currentUIElementSelected].SetCurrentlySelectedButton(1);
	}

	/// <summary>
	/// Pairs the i-th registered widget with the i-th input source of controlsLayout, which
	/// CreateWidgets may have replaced with an alternate layout.
	/// </summary>
	void ConfigureInputSources()
	{
		for (int i = 0; i < inputSourceWidgets.Count; i++)
		{
			if (controlsLayout != null)
			{
				inputSourceWidgets[i].Configure(controlsLayout.inputSources[i], gameID, currentConfig, playerID);
			}
		}
	}

	/// <summary>
	/// Each registered button stores its own mapping before the player controller profiles are
	/// saved.
	/// </summary>
	public void SaveControllerConfig()
	{
		ButtonInfo[] buttonInfo;

		GameInfo.Game game = GameInfo.GetGameByID(gameID);

		//Get buttonInfo for the current game and configuration
		if(currentConfig == Controls.ControlConfig.gamePadConfig)
		{
			buttonInfo = game.gamePadConfigButtonInfo;
		}
		else
		{
			buttonInfo = game.keyboardConfigButtonInfo;
		}

		//Update mappable emulator buttons
		foreach (MappableEmulatorButton child in mappableEmulatorButtons)
		{
            child.SaveButtonInfo();
		}

		ButtonMappingManager.SavePlayerControllerProfiles();
	}

	/// <summary>
	/// Destroys the previous widgets and empties both static lists before new widgets register, so
	/// indices restart at 0 and the selection is reset to none.
	/// </summary>
	void DeleteOldLayout()
	{
		for (int i = 0; i < inputUIWidgets.Count; i++)
		{
			if (inputUIWidgets[i] != null)
			{
				Destroy(inputUIWidgets[i]);
				inputUIWidgets[i] = null;
			}
		}

		inputUIWidgets.Clear();
		inputSourceWidgets.Clear();
		mappableEmulatorButtons.Clear();

		currentUIElementSelected = UN_SELECTED_UI_ELEMENT;
		firstSelectableControlButton = UN_SELECTED_UI_ELEMENT;
	}

    //create all game specific controller information assets and "customised Game Controller"
    public void CreateInputWidgets(int game_id, int player_id, Controls.ControlConfig current_config )
    {
        //remove all widgets from the scroll panel
        DeleteOldLayout();
        
        //Cache these values for useage later
        gameID = game_id;
        // Cached so SaveControllerConfig, ConfigureInputSources and the static swap helpers later
        // work on the same game, player and configuration.
        currentConfig = current_config;
        playerID = player_id;

        ButtonInfo[] buttonInfo;
        GameSpecificButtonMapping[] emuMapping;
        
        GameInfo.Game game = GameInfo.GetGameByID(gameID);
        GameButtonMapping bm = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID];
        
        switch(current_config)
        {
            case Controls.ControlConfig.gamePadConfig:
                {
                    buttonInfo = game.gamePadConfigButtonInfo;
                    emuMapping = bm.gamepadButtonMappings;
                }
                break;
                            
            case Controls.ControlConfig.keyboardConfig:
                {
                    buttonInfo = game.keyboardConfigButtonInfo;
                    emuMapping = bm.keyboardButtonMappings;
                }
                break;
                
            case Controls.ControlConfig.mouseConfig:
                {
                    buttonInfo = game.mouseConfigButtonInfo;
                    emuMapping = bm.mouseButtonMappings;
                }
                break;
        }
	    
        // Cleared first so an unmatched configuration builds no widgets.
        controlsLayout = null;
        
        //Get the uiControlsLayout with creates the UI Control Widgets
        switch (current_config)
        {
            case Controls.ControlConfig.gamePadConfig:
                controlsLayout = GameInfo.GetGameByID(gameID).gamepadButtonLayout;
                break;

            case Controls.ControlConfig.keyboardConfig:
                controlsLayout =GameInfo.GetGameByID(gameID).keyboardButtonLayout;
                break;

            case Controls.ControlConfig.mouseConfig:
                controlsLayout = GameInfo.GetGameByID(gameID).mouseButtonLayout;
                break;
        }
	    
        // CreateWidgets may swap controlsLayout for an alternate layout, so ConfigureInputSources
        // must run after it to pair widgets with the same input sources.
        if (controlsLayout != null)
        {
            CreateWidgets(controlsLayout);
        }
	    
        ConfigureInputSources();
	    
        // AutoResizeScrollWindow reads the last widget, so it runs only when at least one was
        // created.
        if (inputUIWidgets.Count > 0)
        {
            AutoResizeScrollWindow();
        }

        // Runs last because mappable buttons register themselves in their Configure calls, so the
        // list is only filled after configuration.
        SearchForFirstMappableButton();
    }
    
    void CreateWidgets(UI_GameControlsLayout layout)
    {
	    bool overrideLayout = false;
	    
	    // For any player after the first, a game entry in Lanlevex5200AltLayouts can supply a
	    // gamepad or keyboard layout that replaces both the argument and controlsLayout; mouse
	    // layouts are never replaced.
	    if(playerID > 0)
	    {
		    overrideLayout = true;
	    }
	    
	    if(overrideLayout)
	    {
		    //Check to see if we are using a different controller layout
		    switch (currentConfig)
            {
            	case Controls.ControlConfig.gamePadConfig:
		        {
		        	if (Lanlevex5200AltLayouts.layoutData[gameID] != null)
		        	{
			        	Lanlevex5200AltLayouts.ALT_LAYOUTS altLayout;
			        	
			        	altLayout = (Lanlevex5200AltLayouts.ALT_LAYOUTS)Lanlevex5200AltLayouts.layoutData[gameID];
			    	
						if(altLayout.mGamepadLayout != null)
						{
							controlsLayout = layout = altLayout.mGamepadLayout;
						}
		        	}
		    	}
		    	break;

		        case Controls.ControlConfig.keyboardConfig:
		        {
		        	if (Lanlevex5200AltLayouts.layoutData[gameID] != null)
		        	{
			        	Lanlevex5200AltLayouts.ALT_LAYOUTS altLayout;
	
			        	altLayout = (Lanlevex5200AltLayouts.ALT_LAYOUTS)Lanlevex5200AltLayouts.layoutData[gameID];
				
						if(altLayout.mKeyboardLyout != null)
						{
							controlsLayout = layout = altLayout.mKeyboardLyout;
						}
					}
		    	}
		    	break;
	    	}
	    }
	    
        for (int i = 0; i < layout.inputSources.Length; i++)  //Create Widgets of type InputSource
        {
            int inputSourcesCount = layout.inputSources[i].buttonSources.Length;
            InputSource inputSource = layout.inputSources[i];
            GameObject inputSourcePrefab = null;

            // The prefab depends on how many button sources the input has: 1, 2 or 4; any other
            // count yields no prefab and that source gets no widget.
            switch (inputSourcesCount)
            {
                case 1:
	                // "NONE" selects the default single-source prefab; any other value names a
	                // prefab under the Resources path below, and if Resources.Load finds nothing
	                // the source is skipped.
	                if(inputSource.altPrefab == "NONE")
	                {
                    	inputSourcePrefab = oneInputSourcePrefab;
	                }
	                else
	                {
		                string prefabName = "Prefabs/Menus/ConfigMenuButtons/Controls/" + inputSource.altPrefab;
						inputSourcePrefab = Resources.Load(prefabName) as GameObject;
	                }
                    break;
                case 2:
                    inputSourcePrefab = twoInputSourcePrefab;
                    break;
                case 4:
                    inputSourcePrefab = fourInputSourcePrefab;
                    break;
            }

            if (inputSourcePrefab != null)
            {
                GameObject thisInputUIWidget = (GameObject)UnityEngine.Object.Instantiate(inputSourcePrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);

                RectTransform panel_rectTran = inputSourceAnchor.transform as RectTransform;
                
                RectTransform widgetTran = thisInputUIWidget.transform as RectTransform;
                thisInputUIWidget.transform.SetParent(inputSourceAnchor.transform);
                thisInputUIWidget.transform.localScale = new Vector3(1f, 1f, 1f);
                thisInputUIWidget.gameObject.SetActive(true);
                
                // Each widget sits below the previous one with a 5-unit gap: new y = last y - new
                // height/2 - last height/2 - 5, so with the last at -55, last height 100 and new
                // height 80, y is -150.
                if(inputUIWidgets.Count > 0)
                {
                	//Assign a position for this GameObject
                	GameObject previousGO = inputUIWidgets[inputUIWidgets.Count-1];
                	
                	RectTransform last_tran = previousGO.transform as RectTransform;
                	RectTransform new_tran = thisInputUIWidget.transform as RectTransform;
                	float last_height = last_tran.sizeDelta.y;
                	float new_height = new_tran.sizeDelta.y;
                	float last_pos_X = last_tran.anchoredPosition.x;
                	float last_pos_Y = last_tran.anchoredPosition.y;

                    new_tran.anchoredPosition = new Vector2(last_pos_X, last_pos_Y-new_height/2 - last_height/2 - 5f);  //Seems *need* to create space between previous and current item otherwise there's an overlap
                	new_tran.sizeDelta = new Vector2(0f, new_height);
            		inputUIWidgets.Add(thisInputUIWidget);
            	}
              
            	else
            	{
            		// The first widget's y is -height/2 - 5, for example -55 for a height of 100.
            		float positionX = 0;
                	float widget_height = widgetTran.sizeDelta.y;
                	float positionY = positionX - widget_height/2 - 5f;
                    widgetTran.anchoredPosition = new Vector2(0f, positionY);
                	widgetTran.sizeDelta = new Vector2(0f, widget_height);
                	inputUIWidgets.Add(thisInputUIWidget);
            	}
            }
        }
    }


	/// <summary>
	/// For keyboard configuration, remapped keys of every supported player of the game go back to
	/// their defaults, not only the current player's, and the playerRemappedControls flag is left
	/// set; then every registered button resets its own mapping.
	/// </summary>
	public void ResetInputsToDefault()
	{
		//Reset Keyboard mappings for all players in a multiplayer game
		if(currentConfig == Controls.ControlConfig.keyboardConfig)
		{
			int supportedPlayers = GameInfo.GetGameByID(gameID).supportedPlayers;

			for(int i=0; i<supportedPlayers; i++)
			{
				GameButtonMapping bm = ButtonMappingManager.GetPlayerButtonMappings(i).gameButtonMapping[gameID];
				GameSpecificButtonMapping[] emuMapping = bm.keyboardButtonMappings;

				for(int j=0; j<emuMapping.Length; j++)
				{
					if(emuMapping[j].playerRemappedControls == true)
					{
						emuMapping[j].playerRemappedKeyID = emuMapping[j].defaultKeyboardKeyID;
					}
				}
			}

		}

        foreach (MappableEmulatorButton child in mappableEmulatorButtons)
        {
			child.ResetToDefaultMapping();
        }
    }

	/// <summary>
	/// Sets the content height to the last widget's distance from the anchor plus its height, so y
	/// -150 and height 80 give 230, then scrolls back to the top; expects at least one widget.
	/// </summary>
	public void AutoResizeScrollWindow()
	{
		GameObject previousGO = inputUIWidgets[inputUIWidgets.Count-1];
		
		//uiWidget position
		RectTransform panel_anchor_rectTran = (RectTransform)inputSourceAnchor.transform;

		Vector2 sizeDelta = panel_anchor_rectTran.sizeDelta;
        RectTransform uiWidget_rectTran = (RectTransform)previousGO.transform;
    	float widget_height = uiWidget_rectTran.sizeDelta.y;

    	float abs_anchoredNegativeY_of_last_widget = Mathf.Abs(uiWidget_rectTran.anchoredPosition.y);

		float newHeight = abs_anchoredNegativeY_of_last_widget + widget_height;

		RectTransform controllerPanel_rectTran = this.transform as RectTransform;
		float panel_height = controllerPanel_rectTran.rect.height;
		
		sizeDelta.y = newHeight;

		panel_anchor_rectTran.sizeDelta = sizeDelta;

		StartScrollLayerAlignedToTheTopOfTheViewWindow();
	}

	//This method is used to update any of the other widgets displaying an emulatorMappable button, if they share the same control.
	//E.g. There may be several displays for one joystick direction, and changing one requires changing the others too.
	public static void ChildButtonChangedKeyboardAssignment(KeyCode previous_keyboardID, KeyCode current_keyboard_ID, MappableEmulatorButton child)
	{
		for(int i=0; i<mappableEmulatorButtons.Count; i++)
	 	{
			if(mappableEmulatorButtons[i] != child)
			{
			    mappableEmulatorButtons[i].SwapKeyboardKeysAsRequired( previous_keyboardID, current_keyboard_ID);
			}
	 	}

		// Keyboard changes also swap keys in other players' mappings, which the gamepad-button
		// overload below does not do.
		SwapKeysOnOtherPlayersAsRequired(previous_keyboardID, current_keyboard_ID);

		// Leaves focus on the changed child.
		staticInstance.UpdateCurrentUIElementSelected(child);
	}

	//This method is used to update any of the other widgets displaying an emulatorMappable button, if they share the same control.
	//E.g. There may be several displays for one joystick direction, and changing one requires changing the others too.
	public static void ChildButtonChangedKeyboardAssignment(uint previous_buttonID, uint current_button_ID, MappableEmulatorButton child)
	{
		for(int i=0; i<mappableEmulatorButtons.Count; i++)
		{
			if(mappableEmulatorButtons[i] != child)
			{
			    mappableEmulatorButtons[i].SwapKeyboardKeysAsRequired( previous_buttonID, current_button_ID);
			}
		}
		
		staticInstance.UpdateCurrentUIElementSelected(child);
	}

	/// <summary>
	/// Unlike the assignment helpers, this goes to every registered button, including the one that
	/// started the swap.
	/// </summary>
	public static void SwapAnalogControlsOnSiblings(Controls.GamepadAnalogMultiAxisInput source, Controls.GamepadAnalogMultiAxisInput target)
	{
		for(int i=0; i<mappableEmulatorButtons.Count; i++)
		{	
			mappableEmulatorButtons[i].SwapAnalogControls(source, target);	
		}
	}

	/// <summary>
	/// Acts only for keyboard configuration in simultaneous-play games: for every other supported
	/// player, each entry's effective key (remapped if flagged, otherwise default) is checked
	/// against both keys so the two trade places.
	/// </summary>
	private static void SwapKeysOnOtherPlayersAsRequired(KeyCode replacement_key_id, KeyCode current_key_id)
	{
		if (staticInstance.currentConfig == Controls.ControlConfig.keyboardConfig)
		{
			bool supportsSimultaneousPlay = GameInfo.GetGameByID(staticInstance.gameID).simultaneousPlay;
			int supportedPlayers = GameInfo.GetGameByID(staticInstance.gameID).supportedPlayers;

			if(supportsSimultaneousPlay == true)
			{
				for(int i=0; i<supportedPlayers; i++)
				{
					if(i != staticInstance.playerID)
					{
						GameButtonMapping bm = ButtonMappingManager.GetPlayerButtonMappings(i).gameButtonMapping[staticInstance.gameID];
						GameSpecificButtonMapping[] emuMapping = bm.keyboardButtonMappings;

						for(int j=0; j<emuMapping.Length; j++)
						{
							KeyCode existing_key = KeyCode.None;

							if(emuMapping[j].playerRemappedControls == true)
							{
								existing_key = emuMapping[j].playerRemappedKeyID;
							}
							else
							{
								existing_key = emuMapping[j].defaultKeyboardKeyID;
							}

							// Called with the previous key as replacement_key_id: if player 0
							// moves Fire from Space to Z, another player's Z entry becomes Space
							// and their Space entry becomes Z, both marked remapped.
							if(existing_key == current_key_id)
							{
								emuMapping[j].playerRemappedControls = true;
								emuMapping[j].playerRemappedKeyID = replacement_key_id;
							}
							else if (existing_key == replacement_key_id)
							{
								emuMapping[j].playerRemappedControls = true;
								emuMapping[j].playerRemappedKeyID = current_key_id;
							}
						}
					}
				}
			}
		}
	}
}
