using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/**
 * Each game has a set of actions which need controller input , these actions are defined by the emulator and we referr to them
 * as emulator buttons.
 * 
 * This class forms the UI button for allowing the player to configure the controller button the player will use to control 
 * each emulator button in each game.
 * 
 * A set of these object are manulaly placed on the control configuration panel , when the panel is enabled the object will 
 * query ButtonMappingController to obtain information about each emulator input for each game. The object will then display
 * keyboard and gamepad ui elements which will briefly describe each input. 
 * 
 * The player can remap the emulator button by selecting the button and pressing the desired gamepad button or keyboard 
 * key. The button on the control configuration panel will be updated accrodingly when and if a conflict exists where a gamepad 
 * or keyboard button is mapped to more than one emulator button then raise an event to the overall control configuration panel
 * so it can update conficting emulator buttons accordingly.
 * 
 * The setup is hierarchical , the  control configuration panel maintains a list of all mappable buttons then each mappable
 * button has a list of sibling mappable buttons which it can issue notifications to such as 
 * when a the contents of the emulator button has changed to resolve conflicting controls.
 */
public class MappableEmulatorButton : MonoBehaviour 
{
    /// <summary>
    /// Static, so it is shared by every entry on the panel. The selected setter sets it to false
    /// when any entry starts remapping, and nothing in this class sets it back to true.
    /// </summary>
    public static bool remappingCleared = true;
    // each emulator button will a have a keyboard sprite , abstract gamepad button sprite
    public Text keyboardInputText;
    public Image keyboardButtonImage;
    public Image mappedAbstractButtonSprite;


    public Image selectorImage;
    // config objects
    public Text buttonDescriptionText;
    /// <summary>
    /// Arrow overlays are only switched on by GetAbstractSpriteName for stick directions.
    /// HideArrows is called before each sprite change so that a stale arrow never stays visible.
    /// </summary>
    public GameObject upArrow;          // by default the arrows are disabled , codes activates them if required
    public GameObject downArrow;        // for keyboard mappping of the arrow keys on the keyboard
    public GameObject leftArrow;
    public GameObject rightArrow;

    // each emulator button will broadcast updates to all other emulator buttons on the control configuration panel so 
    // the control configuration panel can update and highlight any emulator buttons which have conflicting mappings
    // that is a keyboard key or gamepad axis/button mapping which has been applied to more than one emulator button - 
    public UI_InputSource parentInputSource;

    /// <summary>
    /// Selects which of the three mapping arrays (gamepad, keyboard or mouse) every lookup, save
    /// and display path in this class works on.
    /// </summary>
    public Controls.ControlConfig currentConfig;

    // each emulator button will be aware of its currently configured keybord identifier , if the user selects a new 
    // keyboard input for this emulator emulator button , the instance will broadcast the previous key and new key 
    // to all the sibling emulator buttons.
    private KeyCode keyboardKeyID = KeyCode.None;
    /// <summary>
    /// Holds the key this entry had before its latest change. Sibling entries receive it so that
    /// one of them can take over the key this entry gave up.
    /// </summary>
    private KeyCode previousKeyboardID = KeyCode.None;

    // the player ID is an index which basically assignes the controller to a specific player , it is used for multi player games.
    protected int playerID;    
    protected int gameID;       
    // the gamepad button which is configured with this emulator button
    protected uint abstractButtonID = 0;
    // the information for this emulator button , such as name of emulator button and so forth , specified in columns on the 
    // inspector for the GameControl script belonging of this scene.
    // as an example this button checks the button sprite name and will update the text for example , if this emulator button were 
    // move right , then this script will use the text 'Move Right'.
    public ButtonInfo buttonInfo;
    // this structure forms a link back to the input manager system. Each emulator button has an associated input manager entry defined 
    // in the GameControl script belonging to this scene , the input manager entry is hard coded with the names of the emulator
    // dual shock / keyboard buttons which will correspond to a given emulator button.
    protected ButtonSource buttonSource;
    // link to the actual class for the button which is contained in control configuration page global data and 
    // configured based on player button mapping stored in the saved file system.
    private GameSpecificButtonMapping buttonMapping;
    /// <summary>
    /// Kept in the 0..1 range. It is written from the sensitivity widget as number / max, so 7 of
    /// 10 gives 0.7.
    /// </summary>
    protected float analogSensitivity;

    public GameObject sensitivityWidget;
    public UI_NumberDisplay sensitivityScript;

   
    // communicates with the UI system to check if remapping is active
    public static bool remappingActive = false;

    private static string LEVER_STRING = "Lever";
    private static string STRINGID_ENABLED = "Enabled";
    private static string STRINGID_DISABLED = "Disabled";

    // abstract gamepad button flags
    private const uint ABSTRACT_BUTTON_INVALID_ID = 0u;
    private const uint ABSTRACT_BUTTON_DPAD_UP = 1u;
    private const uint ABSTRACT_BUTTON_DPAD_DOWN = 2u;
    private const uint ABSTRACT_BUTTON_DPAD_LEFT = 4u;
    private const uint ABSTRACT_BUTTON_DPAD_RIGHT = 8u;
    private const uint ABSTRACT_BUTTON_A = 16u;
    private const uint ABSTRACT_BUTTON_B = 32u;
    private const uint ABSTRACT_BUTTON_X = 64u;
    private const uint ABSTRACT_BUTTON_Y = 128u;
    private const uint ABSTRACT_BUTTON_LEFT_BUMPER = 256u;
    private const uint ABSTRACT_BUTTON_RIGHT_BUMPER = 512u;
    private const uint ABSTRACT_BUTTON_LEFT_TRIGGER = 1024u;
    private const uint ABSTRACT_BUTTON_RIGHT_TRIGGER = 2048u;
    private const uint ABSTRACT_BUTTON_BACK = 4096u;
    private const uint ABSTRACT_BUTTON_LEFT_STICK_UP = 1048576u;
    private const uint ABSTRACT_BUTTON_LEFT_STICK_DOWN = 2097152u;
    private const uint ABSTRACT_BUTTON_LEFT_STICK_LEFT = 4194304u;
    private const uint ABSTRACT_BUTTON_LEFT_STICK_RIGHT = 8388608u;
    private const uint ABSTRACT_BUTTON_RIGHT_STICK_UP = 16777216u;
    private const uint ABSTRACT_BUTTON_RIGHT_STICK_DOWN = 33554432u;
    private const uint ABSTRACT_BUTTON_RIGHT_STICK_LEFT = 67108864u;
    private const uint ABSTRACT_BUTTON_RIGHT_STICK_RIGHT = 134217728u;
    private const uint ABSTRACT_BUTTON_START = 1073741824u;
    private const uint ABSTRACT_BUTTON_SELECT = 2147483648u;

    /// <summary>
    /// Button info entries with this emulator button ID describe a multi-axis device (stick, dpad,
    /// trackball and similar) rather than a single digital input.
    /// </summary>
    private const int UNSUPPORTED_EMULATOR_BUTTON_INDEX = -1;
    /// <summary>
    /// A trigger only counts as pressed during gamepad remapping once its value is above 0.25, so
    /// resting noise on a trigger does not bind it.
    /// </summary>
    private const float DIGITAL_TRIGGER_DEADZONE = 0.25f;
    /// <summary>
    /// A stick or dpad binds as a whole device when either axis reaches 0.55 in magnitude. For
    /// example, (0.3, -0.6) qualifies and (0.5, 0.5) does not.
    /// </summary>
    private const float ANALOG_DIGITAL_CROSSOVER = 0.55f;
    private const int GAMECATEGORYFLAG_USES_MOUSE_INPUT = 2048;
    /// <summary>
    /// Lunar Lander checks compare both this ID and the game name, so a different game that happens
    /// to use ID 7 is not given the lander handling.
    /// </summary>
    private const int LUNAR_LANDER_GAME_ID = 7;
    private const string LUNAR_LANDER_GAME_NAME = "Lunar Lander";


    // flags indicating whether the button is selected and whether it is waiting for a controller button to map to this button.
    private bool selected_value = false;

    private bool firstMappableButton = false;


    /// <summary>
    /// Setting this also drives the static remappingActive flag, so exactly one selected entry
    /// blocks OnClick on all of the others.
    /// </summary>
    private bool selected
    {
        get { return selected_value; }
        set
        {
            selected_value = value;
            remappingActive = value;

            if (value == true)
            {
                remappingCleared = false;// remapping will be active if any ID is set to true.
            }
        }
    }

    public GameObject analogMovementWidget;
    public AnalogMovementToggle analogMovementScript;


    public static string ABSTRACT_BUTTON_SPRITE_DIRECTORY = "Sprites/ButtonIcons/AbstractControllerIcons/";

    private ActiveUIWidget activeUIElement;

    private bool useMouseForAnalogInput = false;


    private bool hasFocus = false;

    private float selectCoolDown = 0.0f;

    private float inputCoolDown = 0.0f;

    protected Controls.GamepadAnalogMultiAxisInput gamepadAnalogInput;


    public virtual bool IsBaseclass() {
        return true;
    }

    /// <summary>
    /// Records which sub-widget (the button itself, the analog mode toggle, or sensitivity)
    /// receives UI actions. Only the matching widget is told to gain focus.
    /// </summary>
    public void SetActiveUIElement(ActiveUIWidget ui_element) 
    {
        activeUIElement = ui_element;

        switch (activeUIElement)
        {
            case ActiveUIWidget.UI_EmulatorButton:
                SetFocus(true);
                break;
            case ActiveUIWidget.UI_AnalogInput:
                if (analogMovementScript != null)
                {
                    analogMovementScript.GainFocus();
                }
                break;
            case ActiveUIWidget.UI_AnalogSensitivity:
                if (sensitivityScript != null)
                {
                    sensitivityScript.GainFocus();
                }
                break;
        }
    }



    public void SetAsFirstMappableButton() 
    {
        firstMappableButton = true;
    }


    /// <summary>
    /// inputCoolDown is counted down in Update. LateUpdate and OnGUI ignore input until it goes
    /// below zero, so the press that opened remapping is not read as the new binding.
    /// </summary>
    private void StartRemapping() 
    {
        this.selected = true;

        inputCoolDown = 0.32f;
        remappingActive = true;
    }

    /// <summary>
    /// selectCoolDown blocks OnClick for 0.25 s, so the same press that ended remapping cannot
    /// immediately start it again.
    /// </summary>
    private void RemappingCompleted() 
    {
        this.selected = false;

        // reset input cool down timer.
        inputCoolDown = 0.0f;
        selectCoolDown = 0.25f;
        remappingActive = false;

        GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Switch);
    }

    private void SetFocus(bool has_focus) 
    {
        hasFocus = has_focus;
        if (selectorImage != null)
        {
            selectorImage.gameObject.SetActive(hasFocus);
        }
    }

    public virtual void LoseFocus() 
    {
        SetFocus(false);

        if (analogMovementScript != null) 
        {
            analogMovementScript.LoseFocus();
        }

        if (sensitivityScript != null)
        {
            sensitivityScript.LoseFocus();
        }
    }


    /// <summary>
    /// Re-selects this GameObject in the EventSystem so that navigation resumes from this entry
    /// after remapping ends.
    /// </summary>
    public virtual void GainFocus() 
    {
        SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);
        // if pressed by the emulator remapping system we need to go back to this player control button 
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(this.gameObject);
        }
    }
    



    // Use this for initialization
    void Start () 
    {
        this.selected = false;
      
        inputCoolDown = 0.0f;
        selectCoolDown = 0.0f;
        activeUIElement = ActiveUIWidget.UI_EmulatorButton;

    }

    void Update() 
    {
        selectCoolDown -= Time.deltaTime;

        inputCoolDown -= Time.deltaTime;
    }

    void Awake() 
    {
        SetFocus(false);
    }


    /// <summary>
    /// Remapping starts only when no entry is remapping, this one is not selected, and the
    /// post-remap cooldown has expired.
    /// </summary>
    public virtual void OnClick()
    {
        if (!remappingActive && !selected && selectCoolDown < 0.0f)
        {
            if (buttonInfo.Remappable)
            {
                bool is_mouse_input_type = buttonInfo.emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT;

                // In mouse config, a mouse-input entry is not rebound to a key. A click cycles its
                // mouse mode instead.
                if (is_mouse_input_type == true && currentConfig == Controls.ControlConfig.mouseConfig)
                {
                    HandleMouseInputToggle();
                    return;
                }
                else 
                {
                    StartRemapping();
                    // inform the controller configuration panel which keyboard ui element has been selected
                    ConfigureControlsPanel.GetInstance().UpdateCurrentUIElementSelected(this);
                    // notify parent the button has been selected for the purposes of configuring sprite buttons on screen configuration panel
                    if (parentInputSource != null)
                    {
                        parentInputSource.Selected();
                    }
                    // The old binding is hidden while waiting so that the player can see the entry
                    // is listening. Cancelling shows the sprite again.
                    HideRemappedButton();
                    HideArrows();
                }
            }
        }
    }


    /// <summary>
    /// Hides the widgets of the configs this entry is not showing. Mouse config shows only the
    /// text, which holds a mouse button name or a mode label.
    /// </summary>
    private void HideNonActiveConfig() 
    {
        switch (currentConfig)
        { 
            case Controls.ControlConfig.gamePadConfig:
                keyboardButtonImage.gameObject.SetActive(false);
                keyboardInputText.gameObject.SetActive(false);
                break;
            case Controls.ControlConfig.keyboardConfig:
                mappedAbstractButtonSprite.gameObject.SetActive(false);
                break;
            case Controls.ControlConfig.mouseConfig:
                keyboardButtonImage.gameObject.SetActive(false);
                keyboardInputText.gameObject.SetActive(true);
                mappedAbstractButtonSprite.gameObject.SetActive(false);
                break;
        }
    }


    /// <summary>
    /// Keyboard and mouse remapping read IMGUI events here, because they arrive as Event.current.
    /// Gamepad remapping is polled in LateUpdate instead.
    /// </summary>
    private void OnGUI() 
	{
        // check if in remapping mode; the cooldown keeps the key that opened remapping (its
        // KeyDown event comes in the same frame) from being bound
        if (selected && inputCoolDown < 0.0f)
        {
            // The cancel check runs first so that Escape is never bound as a key.
            bool was_cancelled = CheckCancelRemap();
            if (was_cancelled) 
            {
                return;
            }

            switch (currentConfig) 
            { 
                case Controls.ControlConfig.keyboardConfig:
                    // check for keyboard mapping 
                    if (Event.current.isKey && Event.current.type == EventType.KeyDown)
                    {
                        KeyCode key_id = Event.current.keyCode;
                        // When the event says Return but only the keypad Enter key is physically
                        // held, the binding is stored as KeypadEnter. This keeps the two Enter
                        // keys distinct.
                        if (key_id == KeyCode.Return && Input.GetKey(KeyCode.Return) == false && Input.GetKey(KeyCode.KeypadEnter)) 
                        {
                            key_id = KeyCode.KeypadEnter;
                        }
                       

                        if (IsKeyValid(key_id) == true) 
                        {

                            AssignNewKeyboardID(key_id);
                            // This save call also ends remapping, because
                            // UpdatePlayerKeyboardMouseMappings always calls RemappingCompleted.
                            UpdatePlayerKeyboardMouseMappings();                        
                            // Siblings holding the new key receive this entry's previous key, so
                            // one key is not left bound to two entries.
                            NotifyParentOfKeyboardIDChange();
                        }
                    }
                    break;
                case Controls.ControlConfig.mouseConfig:
                    if (Event.current.isMouse && Event.current.type == EventType.MouseDown) 
                    {
                        // Mouse buttons 0 to 6 map to Mouse0 to Mouse6. Any other index leaves
                        // keyboardKeyID unchanged, but the save and the sibling notification below
                        // still run.
                        switch (Event.current.button) 
                        { 
                            case 0:
                                previousKeyboardID = keyboardKeyID;
                                keyboardKeyID = KeyCode.Mouse0;
                                break;
                            case 1:
                                previousKeyboardID = keyboardKeyID;
                                keyboardKeyID = KeyCode.Mouse1;
                                break;
                            case 2:
                                previousKeyboardID = keyboardKeyID;
                                keyboardKeyID = KeyCode.Mouse2;
                                break;
                            case 3:
                                previousKeyboardID = keyboardKeyID;
                                keyboardKeyID = KeyCode.Mouse3;
                                break;
                            case 4:
                                previousKeyboardID = keyboardKeyID;
                                keyboardKeyID = KeyCode.Mouse4;
                                break;
                            case 5:
                                previousKeyboardID = keyboardKeyID;
                                keyboardKeyID = KeyCode.Mouse5;
                                break;
                            case 6:
                                previousKeyboardID = keyboardKeyID;
                                keyboardKeyID = KeyCode.Mouse6;
                                break;
                        }

                        keyboardInputText.text = KeyNamer.Translate(keyboardKeyID);

                        UpdatePlayerKeyboardMouseMappings();
                        NotifyParentOfKeyboardIDChange();
                    }
                    break;
             }
        }
	}

  

    /// <summary>
    /// Returns true when remapping should stop for this frame. On keyboard and mouse configs,
    /// Escape re-saves the current key. In gamepad config, Escape or Start ends remapping.
    /// </summary>
    private bool CheckCancelRemap() 
    {
        // Event.current is null outside OnGUI, so the Escape check only takes effect when this is
        // called from OnGUI.
        if (Event.current != null && Event.current.isKey && Event.current.type == EventType.KeyDown)
        {
            KeyCode key_id = Event.current.keyCode;

            if (key_id == KeyCode.Escape)
            {

                if (currentConfig == Controls.ControlConfig.keyboardConfig ||
                    currentConfig == Controls.ControlConfig.mouseConfig)
                {
                    // put back the onld key state.
                    AssignNewKeyboardID(keyboardKeyID);

                    UpdatePlayerKeyboardMouseMappings();
                    NotifyParentOfKeyboardIDChange();
                }
                else
                {
                    RemappingCompleted();
                    if (parentInputSource != null)
                    {
                        parentInputSource.UnSelected();
                    }
                    mappedAbstractButtonSprite.gameObject.SetActive(true);
                    return true;
                }
                return true;
            }
        }

        // Start always returns true, but remapping is only ended here in gamepad config. In other
        // configs it just stops this frame's processing.
        uint button_id = Controls.GetAbstractButtonPressed(playerID);

        if (button_id == ABSTRACT_BUTTON_START)
        {
            // are we waiting for an input from the gampad controller ? if so stop waiting and go to normal behaviour.
            if (currentConfig == Controls.ControlConfig.gamePadConfig)
            {
                RemappingCompleted();
                if (parentInputSource != null)
                {
                    parentInputSource.UnSelected();
                }
                mappedAbstractButtonSprite.gameObject.SetActive(true);
            }
            return true;
        }

        return false;
    }

   

    /// <summary>
    /// Escape is reserved for cancelling and None is not a real key, so neither can be bound.
    /// </summary>
    private bool IsKeyValid(KeyCode key_id)
    {
        bool key_valid = true;
        
        switch (key_id) 
        {
            case KeyCode.Escape:
                key_valid = false;
                break;
            case KeyCode.None:
                key_valid = false;
                break;
        }

        return key_valid;
    }



    /// <summary>
    /// Cycles the mouse mode of a mouse-input entry, saves it, and updates the label and
    /// sensitivity widget. It returns false and changes nothing when buttonInfo or buttonMapping is
    /// null, or the entry is not a mouse-input type.
    /// </summary>
    private bool HandleMouseInputToggle()
    {
        if (buttonInfo != null)
        {
            if (buttonInfo.emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT)
            {
                if (buttonMapping != null)
                {
                    // Games in the mouse-input category only toggle between off and one enabled
                    // mode. Follow-mouse entries use relative position, and all others use
                    // trackball mode.
                    if (GameInfo.IsGameCategory(gameID, GAMECATEGORYFLAG_USES_MOUSE_INPUT))
                    {
                        if (buttonInfo.supportsFollowMouse == true)
                        {

                            switch (buttonMapping.mouseFunctionality)
                            {
                                case MouseFunctionality.MousePositionRelative:
                                    useMouseForAnalogInput = false;
                                    buttonMapping.mouseFunctionality = MouseFunctionality.MouseFunctionalityNotSet;
                                    string disabled_string = STRINGID_DISABLED;
                                    keyboardInputText.text = FOCAL_Lanlevex.Loc(disabled_string);


                                    sensitivityScript.LoseFocus();
                                    sensitivityWidget.gameObject.SetActive(false);

                                    break;
                                case MouseFunctionality.MouseFunctionalityNotSet:
                                    useMouseForAnalogInput = true;
                                    buttonMapping.mouseFunctionality = MouseFunctionality.MousePositionRelative;

                                    keyboardInputText.text = FOCAL_Lanlevex.Loc(STRINGID_ENABLED);

                                    sensitivityScript.LoseFocus();
                                    sensitivityWidget.gameObject.SetActive(false);

                                    break;

                            }

                            // The follow-mouse path returns early and skips
                            // HideSensitivityWidgetAsRequired, because it has already hidden
                            // sensitivity in both branches.
                            UpdatePlayerKeyboardMouseMappings();

                            GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                            // assign the input to this single button.
                            SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);
                            // inform the controller configuration panel which keyboard ui element has been selected
                            ConfigureControlsPanel.GetInstance().UpdateCurrentUIElementSelected(this);
                            return true;
                        }
                        else
                        {

                            switch (buttonMapping.mouseFunctionality)
                            {
                                case MouseFunctionality.MouseAsTrakBall:
                                    useMouseForAnalogInput = false;
                                    buttonMapping.mouseFunctionality = MouseFunctionality.MouseFunctionalityNotSet;
                                    keyboardInputText.text = FOCAL_Lanlevex.Loc(STRINGID_DISABLED);


                                    sensitivityScript.LoseFocus();
                                    sensitivityWidget.gameObject.SetActive(false);

                                    break;
                                case MouseFunctionality.MouseFunctionalityNotSet:
                                    useMouseForAnalogInput = true;
                                    buttonMapping.mouseFunctionality = MouseFunctionality.MouseAsTrakBall;

                                    keyboardInputText.text = FOCAL_Lanlevex.Loc(STRINGID_ENABLED);

                                    // Sensitivity is only offered in trackball mode.
                                    // Relative-position mode never shows it.
                                    sensitivityWidget.gameObject.SetActive(true);

                                    break;

                            }
                        }


                        HideSensitivityWidgetAsRequired();
                        UpdatePlayerKeyboardMouseMappings();


                        GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                        // assign the input to this single button.
                        SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);
                        // inform the controller configuration panel which keyboard ui element has been selected
                        ConfigureControlsPanel.GetInstance().UpdateCurrentUIElementSelected(this);
                        return true;
                    }
                    else
                    {
                        if (buttonInfo.supportsFollowMouse == true)
                        {

                            string follow_mouse_string = "Follow Mouse";

                            // Lunar Lander uses follow-mouse for the lander lever, so its enabled
                            // mode is labelled "Lever" and never offers trackball.
                            if (gameID == LUNAR_LANDER_GAME_ID && GameInfo.GetGameByID(gameID).itemName == LUNAR_LANDER_GAME_NAME)
                            {
                                // special case for lunar lander , follow mouse must apply to lander
                                switch (buttonMapping.mouseFunctionality)
                                {
                                    case MouseFunctionality.MousePositionRelative:
                                        useMouseForAnalogInput = false;
                                        buttonMapping.mouseFunctionality = MouseFunctionality.MouseFunctionalityNotSet;
                                        string disabled_string = STRINGID_DISABLED;
                                        keyboardInputText.text = FOCAL_Lanlevex.Loc(disabled_string);


                                        sensitivityScript.LoseFocus();
                                        sensitivityWidget.gameObject.SetActive(false);

                                        break;
                                    case MouseFunctionality.MouseFunctionalityNotSet:
                                        useMouseForAnalogInput = true;
                                        buttonMapping.mouseFunctionality = MouseFunctionality.MousePositionRelative;

                                        string lever_string = LEVER_STRING;

                                        keyboardInputText.text = FOCAL_Lanlevex.Loc(lever_string);

                                        sensitivityScript.LoseFocus();
                                        sensitivityWidget.gameObject.SetActive(false);

                                        break;

                                }

                                UpdatePlayerKeyboardMouseMappings();

                                GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                                // assign the input to this single button.
                                SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);
                                // inform the controller configuration panel which keyboard ui element has been selected
                                ConfigureControlsPanel.GetInstance().UpdateCurrentUIElementSelected(this);
                                return true;
                            }
                            else
                            {
                                // Other follow-mouse entries cycle through three states: off, then
                                // trackball (or follow for light guns), then follow, then off.
                                switch (buttonMapping.mouseFunctionality)
                                {
                                    case MouseFunctionality.MouseAsTrakBall:
                                        {

                                            useMouseForAnalogInput = true;
                                            buttonMapping.mouseFunctionality = MouseFunctionality.MousePositionRelative;

                                            keyboardInputText.text = FOCAL_Lanlevex.Loc(follow_mouse_string);


                                            sensitivityScript.LoseFocus();
                                            sensitivityWidget.gameObject.SetActive(false);


                                        }
                                        break;
                                    case MouseFunctionality.MousePositionRelative:

                                        useMouseForAnalogInput = false;
                                        buttonMapping.mouseFunctionality = MouseFunctionality.MouseFunctionalityNotSet;
                                        string disabled_string = STRINGID_DISABLED;
                                        keyboardInputText.text = FOCAL_Lanlevex.Loc(disabled_string);


                                        sensitivityScript.LoseFocus();
                                        sensitivityWidget.gameObject.SetActive(false);


                                        break;
                                    case MouseFunctionality.MouseFunctionalityNotSet:
                                        // allow toggling if the mouse is set to gun input
                                        if (buttonInfo.inputType == InputType.InputType_Lanlevex_Light_Gun)
                                        {
                                            useMouseForAnalogInput = true;
                                            buttonMapping.mouseFunctionality = MouseFunctionality.MousePositionRelative;

                                            
                                            keyboardInputText.text = FOCAL_Lanlevex.Loc(follow_mouse_string);
                                        }
                                        else
                                        {
                                            useMouseForAnalogInput = true;
                                            buttonMapping.mouseFunctionality = MouseFunctionality.MouseAsTrakBall;

                                            string mouse_text = GetCorrectMouseControlName();

                                            keyboardInputText.text = FOCAL_Lanlevex.Loc(mouse_text);

                                            sensitivityWidget.gameObject.SetActive(true);
                                        }

                                        break;
                                }
                            }

                        }
                        else
                        {
                            // Entries without follow-mouse support only toggle between off and
                            // trackball, or aim for light guns.
                            switch (buttonMapping.mouseFunctionality)
                            {
                                case MouseFunctionality.MouseAsTrakBall:
                                    {

                                        useMouseForAnalogInput = false;
                                        buttonMapping.mouseFunctionality = MouseFunctionality.MouseFunctionalityNotSet;
                                        string disabled_string = STRINGID_DISABLED;
                                        keyboardInputText.text = FOCAL_Lanlevex.Loc(disabled_string);


                                        sensitivityScript.LoseFocus();
                                        sensitivityWidget.gameObject.SetActive(false);


                                    }
                                    break;

                                case MouseFunctionality.MouseFunctionalityNotSet:

                                    // allow toggling if the mouse is set to gun input
                                    if (buttonInfo.inputType == InputType.InputType_Lanlevex_Light_Gun)
                                    {
                                        useMouseForAnalogInput = true;
                                        buttonMapping.mouseFunctionality = MouseFunctionality.MousePositionRelative;

                                        keyboardInputText.text = FOCAL_Lanlevex.Loc("AIM");
                                    }
                                    else
                                    {
                                        useMouseForAnalogInput = true;
                                        buttonMapping.mouseFunctionality = MouseFunctionality.MouseAsTrakBall;

                                        string mouse_text = GetCorrectMouseControlName();

                                        keyboardInputText.text = FOCAL_Lanlevex.Loc(mouse_text);

                                        sensitivityWidget.gameObject.SetActive(true);
                                    }

                                    break;
                            }
                        }


                        HideSensitivityWidgetAsRequired();
                        UpdatePlayerKeyboardMouseMappings();


                        GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                        // assign the input to this single button.
                        SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);
                        // inform the controller configuration panel which keyboard ui element has been selected
                        ConfigureControlsPanel.GetInstance().UpdateCurrentUIElementSelected(this);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns a localisation key for the label of trackball mode, chosen by the emulated device.
    /// Unlisted input types fall back to "Trakball".
    /// </summary>
    private string GetCorrectMouseControlName() 
    {
        string mouse_text = "Trakball";

        if (buttonInfo != null)
        {
            switch (buttonInfo.inputType)
            {
                case InputType.InputType_Arcade_Trackball:
                    mouse_text = "Trakball";
                    break;
                case InputType.InputType_Arcade_Spinner:
                    mouse_text = "Spinner";
                    break;
                case InputType.InputType_Lanlevex_Paddle:
                    mouse_text = "Paddle";
                    break;
                case InputType.InputType_Arcade_Analog_Button:
                    mouse_text = LEVER_STRING;
                    break;
                case InputType.InputType_Arcade_Wheel:
                    mouse_text = "Wheel";
                    break;
                case InputType.InputType_Arcade_Analog_Joystick:
                    mouse_text = STRINGID_ENABLED;
                    break;
            }
        }

        return mouse_text;
    }


    /// <summary>
    /// Gamepad entries hide every binding widget while waiting. Keyboard entries show an empty key
    /// cap instead. Mouse config leaves its label as it is.
    /// </summary>
    private void HideRemappedButton() 
    {
        switch (currentConfig)
        {
            case Controls.ControlConfig.gamePadConfig:
                mappedAbstractButtonSprite.gameObject.SetActive(false);
                keyboardInputText.gameObject.SetActive(false);
                keyboardButtonImage.gameObject.SetActive(false);
                break;
            case Controls.ControlConfig.keyboardConfig:
                keyboardInputText.text = " ";
                keyboardInputText.gameObject.SetActive(true);
                keyboardButtonImage.gameObject.SetActive(true);
                mappedAbstractButtonSprite.gameObject.SetActive(false);
                break;
        }
    }


    // called by ButtonMappingController to configure the state of this button and subclass - iterates all buttons and calls
    // configure 
    public virtual void Configure(ButtonSource button_source, int game_id, int player_id, Controls.ControlConfig current_config) 
    {        
        UpdateButtonData(button_source,game_id,current_config,player_id);

        HideNonActiveConfig();
        ConfigureAbstractSprite();

        HideSensitivityWidgetAsRequired();

        ConfigureControlsPanel.RegisterEmulatorMappableButton(this);
    }

    /// <summary>
    /// Sensitivity and the analog mode toggle only apply to multi-axis entries, meaning emulator
    /// button ID -1. Digital entries always have sensitivity hidden.
    /// </summary>
    private void HideSensitivityWidgetAsRequired() 
    {
        // hide the sensitivity sprite for menu buttons which do not require it.
        if (buttonSource.emulatorButtonID != -1 && sensitivityWidget != null)
        {
            sensitivityWidget.gameObject.SetActive(false);
        }

        if (buttonSource.emulatorButtonID == -1 && currentConfig == Controls.ControlConfig.gamePadConfig)
        {
            if (analogMovementWidget != null)
            {
                // hide the analog axis button for non dpad buttons
                if (buttonInfo != null && gameID != LUNAR_LANDER_GAME_ID)
                {
                    // On the gamepad, the analog mode toggle is shown only for an unassigned
                    // device or the right stick. Entries flagged supportsAbsoluteOnly never show
                    // it.
                    if (buttonMapping.gamepadAnalogInputType == Controls.GamepadAnalogMultiAxisInput.InvalidDevice ||
                       buttonMapping.gamepadAnalogInputType == Controls.GamepadAnalogMultiAxisInput.RightThumbStick)
                    {
                        analogMovementWidget.gameObject.SetActive(true);


                        if (buttonInfo.supportsAbsoluteOnly)
                        {
                            analogMovementWidget.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        analogMovementWidget.gameObject.SetActive(false);
                    }
                }
                else 
                {
                    analogMovementWidget.gameObject.SetActive(false);
                }
            }
        }
        else if (buttonSource.emulatorButtonID == -1 &&
                currentConfig == Controls.ControlConfig.mouseConfig && buttonMapping.mouseFunctionality == MouseFunctionality.MouseAsTrakBall)
        {
            if (buttonInfo.inputType == InputType.InputType_Arcade_Trackball ||
               buttonInfo.inputType == InputType.InputType_Arcade_Spinner ||
               buttonInfo.inputType == InputType.InputType_Arcade_Wheel)
            {
                if (analogMovementWidget != null)
                {
                    // the analogue toggle button has to be visible all the time and the script needs to handle enabling and disabling logic to toggle
                    // mouse input on and off
                    if (GameInfo.IsGameCategory(gameID, GAMECATEGORYFLAG_USES_MOUSE_INPUT) && currentConfig == Controls.ControlConfig.mouseConfig &&
                        buttonMapping.emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT)
                    {
                        analogMovementWidget.gameObject.SetActive(false);
                    }
                    else
                    {
                        analogMovementWidget.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                if (analogMovementWidget != null)
                {
                    analogMovementWidget.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (analogMovementWidget != null) 
            {
                analogMovementWidget.gameObject.SetActive(false);
            }
        }

        // In mouse config, sensitivity is only visible while the mouse acts as a trackball.
        if (currentConfig == Controls.ControlConfig.mouseConfig && buttonSource.emulatorButtonID == -1 &&
            buttonMapping.mouseFunctionality != MouseFunctionality.MouseAsTrakBall)
        {
            sensitivityWidget.gameObject.SetActive(false);
        }
    }


    // returns the ButtonInfo for a particular emulator button for each config type
    private ButtonInfo[] GetGameButtonInfo() 
    {
        ButtonInfo[] buttons = null;
        switch (currentConfig)
        {
            case Controls.ControlConfig.gamePadConfig:
                buttons = GameInfo.GetGameByID(gameID).gamePadConfigButtonInfo;
                break;
            case Controls.ControlConfig.keyboardConfig:
                buttons = GameInfo.GetGameByID(gameID).keyboardConfigButtonInfo;
                break;
            case Controls.ControlConfig.mouseConfig:
                buttons = GameInfo.GetGameByID(gameID).mouseConfigButtonInfo;
                break;
        }

        return buttons;
    }


    /// <summary>
    /// Stores the identity of this entry and finds its ButtonInfo by emulator button ID and type. A
    /// missing match leaves buttonInfo null and logs an error.
    /// </summary>
    protected void UpdateButtonData(ButtonSource button_source, int game_id, Controls.ControlConfig current_config,int player_id) 
    {
        this.buttonSource = button_source;
        this.gameID = game_id;
        this.currentConfig = current_config;
        this.playerID = player_id;


        ButtonInfo[] buttons = GetGameButtonInfo();

        // iterate emulator buttons for game and find the emulator button which has this emulator button ID.
        buttonInfo = null;
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttonSource.emulatorButtonID == buttons[i].emulatorButtonID &&
                buttons[i].emulatorButtonType == this.buttonSource.emulatorButtonType)
            {
                // With duplicated IDs, the first match is kept and later ones are only logged.
                if (buttonInfo == null)
                {
                    buttonInfo = buttons[i];
                }
                else 
                {
                    Debug.LogError("Duplicated buttonIDs , two more virtual buttons have been assigned the same " +
                        "emulator button ID of " + buttonSource.emulatorButtonID + " in configuration " + current_config + "see error" +
                        " message following this message for more details");
                }
            }
        }

        // error check
        if (buttonInfo == null)
        {
            Debug.LogError("Failed to find button info for " + this.buttonSource.buttonTextString);
        }

    }

    /// <summary>
    /// HideArrows runs before the sprite load because GetAbstractSpriteName may switch one arrow
    /// back on for stick directions.
    /// </summary>
    private void ConfigureAbstractSprite() 
    {

        HideArrows();
        switch (currentConfig)
        {
            case Controls.ControlConfig.gamePadConfig:
                LoadAbstractButtonSprite();
                if (mappedAbstractButtonSprite.sprite != null) 
                {
                    mappedAbstractButtonSprite.gameObject.SetActive(true);
                }
                
                break;
            case Controls.ControlConfig.keyboardConfig:
                UpdateKeyboardDisplay();
                break;
            case Controls.ControlConfig.mouseConfig:
                UpdateKeyboardDisplay();
                break;
        }

        UpdateButtonDescriptionText();
        UpdateSensitvityNumber();
        UpdateAnalogInputMode();

        // This runs last so that arrow-key sprites replace the key-cap text that
        // UpdateKeyboardDisplay has just written.
        SwapSpriteForKeyboardArrowKeys();
    }


    // if the keyboard bindings are the arrow keys then swap out the sprite as required; any other
    // key shows its key cap again (a swap or Default can move an entry off an arrow key).
    private void SwapSpriteForKeyboardArrowKeys() 
    {
        if (currentConfig == Controls.ControlConfig.keyboardConfig)
        {
            bool is_arrow_key = false;
            string gampad_asset_sprite_name = string.Empty;

            switch (keyboardKeyID)
            {
                case KeyCode.UpArrow:
                    is_arrow_key = true;
                    gampad_asset_sprite_name = "Key_Up";
                    break;
                case KeyCode.DownArrow:
                    is_arrow_key = true;
                    gampad_asset_sprite_name = "Key_Down";
                    break;
                case KeyCode.LeftArrow:
                    is_arrow_key = true;
                    gampad_asset_sprite_name = "Key_Left";
                    break;
                case KeyCode.RightArrow:
                    is_arrow_key = true;
                    gampad_asset_sprite_name = "Key_Right";
                    break;
            }

            if (is_arrow_key)
            {
                HideKeyboardBackgroundAndText();
                LoadAndAssignAbstractButtonSprite(gampad_asset_sprite_name);
            }
            else
            {
                keyboardInputText.gameObject.SetActive(true);
                keyboardButtonImage.gameObject.SetActive(true);
                mappedAbstractButtonSprite.gameObject.SetActive(false);
            }
        }
    }


    private void HideKeyboardBackgroundAndText() 
    {
        keyboardInputText.gameObject.SetActive(false);
        keyboardButtonImage.gameObject.SetActive(false);
    }


    private void HideArrows() 
    {
        if (upArrow != null)
        {
            upArrow.SetActive(false);
        }

        if (downArrow != null)
        {
            downArrow.SetActive(false);
        }

        if (leftArrow != null)
        {
            leftArrow.SetActive(false);
        }

        if (rightArrow != null)
        {
            rightArrow.SetActive(false);
        }
            
    }


    private void UpdateButtonDescriptionText()
    {
        if (buttonDescriptionText != null)
        {
            if (buttonInfo != null)
            {
                buttonDescriptionText.text = FOCAL_Lanlevex.Loc(buttonSource.buttonTextString);
            }
        }
    }


    /// <summary>
    /// Also sets buttonMapping and gamepadAnalogInput, which the save and sensitivity code read
    /// later. If no mapping matches, the sprite is cleared and hidden.
    /// </summary>
    private void LoadAbstractButtonSprite() 
    {
        uint abstract_button_id = 0;

        buttonMapping = null;
        // gameButtonMapping is indexed directly by game ID.
        GameSpecificButtonMapping[] gamepad_buttons = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID].gamepadButtonMappings;

        for (int id = 0; id < gamepad_buttons.Length; id++)
        {
            if (buttonSource.emulatorButtonID == gamepad_buttons[id].emulatorButtonID &&
                buttonSource.emulatorButtonType == gamepad_buttons[id].emulatorButtonType)
            {
                buttonMapping = gamepad_buttons[id];

                // low level code does not check button type so we need to report the input type in the
                // game specific buttons type rather than the dedault input type read in from the game specifc XML
                // which may be named customaxis3 which then gets mapped to a specific method. However 
                // trakball.SO_1 etc needs to map to a trakball , spinner differs from trakball depending on friction 
                // so spinner cannot just revert to input type from source XML for game specifc buttons.
                gamepadAnalogInput = buttonMapping.gamepadAnalogInputType;
            }
        }

        // A player remap takes priority over the default binding from the game data.
        if (buttonMapping != null && buttonMapping.playerRemappedControls == true)
        {
            abstract_button_id = buttonMapping.playerRemappedAbstractButtonID;
            abstractButtonID = abstract_button_id;
        }
        else if (buttonMapping != null)
        {
            abstract_button_id = buttonMapping.defaultAbstractButtonID;
            abstractButtonID = buttonMapping.defaultAbstractButtonID;
        }

        if (buttonMapping != null)
        {
            LoadAndAssignAbstractButtonSprite(abstract_button_id);
        }
        else
        {
			mappedAbstractButtonSprite.sprite = null;
            mappedAbstractButtonSprite.gameObject.SetActive(false);
        }
    }


    // loads the required gamepad button icon for the specific gamepad button and assigns it to sprite rederer in this class.
    private void LoadAndAssignAbstractButtonSprite(uint abstract_button_id) 
    {
        string sprite_name = GetAbstractSpriteName(abstract_button_id);
        string relative_filename = ABSTRACT_BUTTON_SPRITE_DIRECTORY + sprite_name;
        Sprite sprite = Resources.Load<Sprite>(relative_filename);

        // error check  - assign material for this game to sprite renderer
        if (mappedAbstractButtonSprite != null)
        {
            mappedAbstractButtonSprite.sprite = sprite;
            mappedAbstractButtonSprite.gameObject.SetActive(true);
        }
    }


    // loads the required gamepad button icon for the specific gamepad button and assigns it to sprite rederer in this class.
    private void LoadAndAssignAbstractButtonSprite(string sprite_name)
    {
        string relative_filename = ABSTRACT_BUTTON_SPRITE_DIRECTORY + sprite_name;
        Sprite sprite = Resources.Load<Sprite>(relative_filename);

        // error check  - assign material for this game to sprite renderer
        if (mappedAbstractButtonSprite != null)
        {
            mappedAbstractButtonSprite.sprite = sprite;
            mappedAbstractButtonSprite.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Maps one abstract button flag to an icon name. All four directions of a stick share a single
    /// icon. Back gives an empty name, and unknown flags give "Blank".
    /// </summary>
    public static string GetSpriteFromAbstractID(uint abstract_button_id) 
    {
        string sprite_name = string.Empty;

        switch (abstract_button_id)
        {
            case ABSTRACT_BUTTON_DPAD_UP:
                sprite_name = "XB_Up_Dpad";
                break;
            case ABSTRACT_BUTTON_DPAD_DOWN:
                sprite_name = "XB_Down_Dpad";    
                break;
            case ABSTRACT_BUTTON_DPAD_LEFT:
                sprite_name = "XB_Left_Dpad";
                break;
            case ABSTRACT_BUTTON_DPAD_RIGHT:
                sprite_name = "XB_Right_Dpad";
                break;
            case ABSTRACT_BUTTON_A:
                sprite_name = "XB_A_Button";
                break;
            case ABSTRACT_BUTTON_B:
                sprite_name = "XB_B_Button";
                break;
            case ABSTRACT_BUTTON_X:
                sprite_name = "XB_X_Button";
                break;
            case ABSTRACT_BUTTON_Y:
                sprite_name = "XB_Y_Button";
                break;
            case ABSTRACT_BUTTON_LEFT_BUMPER:
                sprite_name = "XB_Left_Bumper";
                break;
            case ABSTRACT_BUTTON_RIGHT_BUMPER:
                sprite_name = "XB_Right_Bumper";
                break;
            case ABSTRACT_BUTTON_LEFT_TRIGGER:
                sprite_name = "XB_Left_Trigger";
                break;
            case ABSTRACT_BUTTON_RIGHT_TRIGGER:
                sprite_name = "XB_Right_Trigger";
                break;
            case ABSTRACT_BUTTON_BACK:
                break;
            case ABSTRACT_BUTTON_START:
                sprite_name = "XB_Start_Button";
                break;

            case ABSTRACT_BUTTON_LEFT_STICK_UP:
                sprite_name = "XB_Left_Analog";
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_DOWN:
                sprite_name = "XB_Left_Analog";
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_LEFT:
                sprite_name = "XB_Left_Analog";
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_RIGHT:
                sprite_name = "XB_Left_Analog";
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_UP:
                sprite_name = "XB_Right_Analog";
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_DOWN:
                sprite_name = "XB_Right_Analog";
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_LEFT:
                sprite_name = "XB_Right_Analog";
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_RIGHT:
                sprite_name = "XB_Right_Analog";
                break;
            case ABSTRACT_BUTTON_SELECT:
                sprite_name = "Blank";
                break;
            default:
                sprite_name = "Blank";
                break;
        }
        return sprite_name;
    }


    /// <summary>
    /// Has a side effect: stick directions switch on the matching arrow overlay, because the stick
    /// icon alone cannot show the direction.
    /// </summary>
    public string GetAbstractSpriteName(uint abstract_button_id)
    {
        string sprite_name = string.Empty;

        // ID 0 on an analog device means the whole device is bound, so the icon comes from
        // gamepadAnalogInputType. Digital input types with ID 0 get an empty name.
        if (abstract_button_id == ABSTRACT_BUTTON_INVALID_ID)
        {
            if (buttonInfo.inputType == InputType.InputType_Arcade_Spinner ||
               buttonInfo.inputType == InputType.InputType_Arcade_Trackball ||
               buttonInfo.inputType == InputType.InputType_Lanlevex_Paddle ||
               buttonInfo.inputType == InputType.InputType_Arcade_Analog_Joystick ||
               buttonInfo.inputType == InputType.InputType_Arcade_Wheel ||
               buttonInfo.inputType == InputType.InputType_Lanlevex_Light_Gun || 
               buttonInfo.inputType == InputType.InputType_Arcade_Analog_Button)
        {

                switch (buttonMapping.gamepadAnalogInputType)
                {
                    case Controls.GamepadAnalogMultiAxisInput.LeftThumbStick:
                        sprite_name = "XB_Left_Analog";
                        break;
                    case Controls.GamepadAnalogMultiAxisInput.RightThumbStick:
                        sprite_name = "XB_Right_Analog";
                        break;
                    case Controls.GamepadAnalogMultiAxisInput.Dpad:
                        sprite_name = "XB_Dpad";
                        break;
                   case Controls.GamepadAnalogMultiAxisInput.LeftTrigger:
                        sprite_name = "XB_Left_Trigger";
                        break;
                   case Controls.GamepadAnalogMultiAxisInput.RightTrigger:
                        sprite_name = "XB_Right_Trigger";
                        break;
                }  
            }  
        }
        else
        {
            sprite_name = GetSpriteFromAbstractID(abstract_button_id);

            switch (abstract_button_id)
            {
                case ABSTRACT_BUTTON_LEFT_STICK_UP:
                    // add little arrow
                    upArrow.SetActive(true);
                    break;
                case ABSTRACT_BUTTON_LEFT_STICK_DOWN:
                    downArrow.SetActive(true);
                    break;
                case ABSTRACT_BUTTON_LEFT_STICK_LEFT:
                    leftArrow.SetActive(true);
                    break;
                case ABSTRACT_BUTTON_LEFT_STICK_RIGHT:

                    rightArrow.SetActive(true);
                    break;
                case ABSTRACT_BUTTON_RIGHT_STICK_UP:
                    upArrow.SetActive(true);
                    break;
                case ABSTRACT_BUTTON_RIGHT_STICK_DOWN:
                    downArrow.SetActive(true);
                    break;
                case ABSTRACT_BUTTON_RIGHT_STICK_LEFT:
                    leftArrow.SetActive(true);
                    break;
                case ABSTRACT_BUTTON_RIGHT_STICK_RIGHT:
                    rightArrow.SetActive(true);
                    break;

            }
        }

        return sprite_name;
    }


   



    // techically the game specific mapping file does not contain abstract gamepad buttons , rather it stores player configurations
    // as unisgined integers , this allows the control mapping system to correctly categorise USB devices like the dual shock 
    // and in the future , gamecube controller which have ther own input pads mapped to known abstract control buttons.
    // the process of detecting player button input etection  involves comparing the detected 
    // button press to one of the known player configs set in the game specific mapping file , the process returns an unsigned integer
    // this update gui method will basically check for this unsigned integer and then assign an ABSTRACT button sprite to the ui gamepad
    // element to briefly describe which abstract button the user has selected by pressinf a button on the gamepad , in the future
    // we may add explicit support in the detection logic for axis based gamepad assignment which is then made to an abstract button
    // with a specific axis , in this instance the axis direction which allows the use to reconfigure directional buttons , it is 
    // expected this will be useful later on when coin mechs are added.
    // for instance certain machines registered coins as a joystick up event for example on system 86 , to add support for this system the 
    // emulator code would need to be able to check for left axis movement and direction , if upward then control up is triggered 
    // so coins could be inserted.
    private void UpdateKeyboardDisplay()
    {
        switch (currentConfig)
        {
            case Controls.ControlConfig.gamePadConfig:
                mappedAbstractButtonSprite.gameObject.SetActive(true);
                break;
            case Controls.ControlConfig.keyboardConfig:

                // Also stores keyboardKeyID and buttonMapping as side effects, which later saves
                // and conflict swaps rely on.
                keyboardInputText.text = GetMappedKeyboardKeyID();

                keyboardInputText.fontSize = 20;
                break;
            case Controls.ControlConfig.mouseConfig:

                keyboardInputText.text = GetMappedKeyboardKeyID();
                keyboardInputText.fontSize = 20;
                break;
        }
    }


    /// <summary>
    /// Returns the label text for this entry in keyboard or mouse config. Mouse-input entries
    /// return a mode name rather than a key name. If nothing matches, it returns an empty string.
    /// </summary>
    private string GetMappedKeyboardKeyID() 
    {
        GameButtonMapping game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID];

        // determine which control config to search
        GameSpecificButtonMapping[] specific_button_mappings = null;

        switch (currentConfig)
        { 
            case Controls.ControlConfig.keyboardConfig:
                specific_button_mappings = game_button_mapping.keyboardButtonMappings;
                break;
            case Controls.ControlConfig.mouseConfig:
                specific_button_mappings = game_button_mapping.mouseButtonMappings;
                break;
        }

        string keyboard_key = string.Empty;
        // now search the game specific controls for this emulator button and update text accordingly.
        int count = specific_button_mappings.Length;
        for (int i = 0; i < count; i++)
        {
            // match emulator button ids.
            if (specific_button_mappings[i].emulatorButtonID == buttonSource.emulatorButtonID &&
                specific_button_mappings[i].emulatorButtonType == buttonSource.emulatorButtonType)
            {
                buttonMapping = specific_button_mappings[i];
                // check if special mouse functionality required , for mouse can be 'follow' , 'stay still' etc
                if (buttonMapping.emulatorButtonType != ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT)
                {
                    if (specific_button_mappings[i].playerRemappedControls == true)
                    {
                        keyboardKeyID = specific_button_mappings[i].playerRemappedKeyID;
                        keyboard_key = KeyNamer.Translate(specific_button_mappings[i].playerRemappedKeyID);
                    }
                    else
                    {
                        keyboardKeyID = buttonMapping.defaultKeyboardKeyID;
                        keyboard_key = KeyNamer.Translate(buttonMapping.defaultKeyboardKeyID);
                    }

              
                }
                else 
                {
                    if (buttonMapping.emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT)
                    {
                        // is this button mapped to the on screen mouse object
                        useMouseForAnalogInput = buttonMapping.useMouseInputForAnalogInput;

                        // follow mouse buttons without follow mouse support have their mouse function reset to off.
                        if (buttonMapping.mouseFunctionality == MouseFunctionality.MousePositionRelative && buttonInfo.supportsFollowMouse == false) 
                        {
                            buttonMapping.mouseFunctionality = MouseFunctionality.MouseFunctionalityNotSet;
                        }

                        switch (buttonMapping.mouseFunctionality)
                        {
                            case MouseFunctionality.MouseFunctionalityNotSet:
                                { 
                                    useMouseForAnalogInput = false;
                                    keyboard_key = "Disabled";                                    
                                } 
                                break;
                            case MouseFunctionality.MousePositionRelative:
                                {
                                    if (gameID == LUNAR_LANDER_GAME_ID && GameInfo.GetGameByID(gameID).itemName == LUNAR_LANDER_GAME_NAME)
                                    {
                                        keyboard_key = LEVER_STRING;
                                    }
                                    else if (GameInfo.IsGameCategory(gameID, GAMECATEGORYFLAG_USES_MOUSE_INPUT) == true) 
                                    {
                                        keyboard_key = STRINGID_ENABLED;
                                    }
                                    else
                                    {
                                        keyboard_key = "Follow Mouse";
                                    }
                                    useMouseForAnalogInput = true;
                                }
                                break;
                            case MouseFunctionality.MouseAsTrakBall:
                                { 
                                    useMouseForAnalogInput = true;

                                    if (GameInfo.IsGameCategory(gameID, GAMECATEGORYFLAG_USES_MOUSE_INPUT) == true)
                                    {
                                        keyboard_key = STRINGID_ENABLED;
                                    }
                                    else
                                    {
                                        keyboard_key = GetCorrectMouseControlName();
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }

        return keyboard_key;
    }





    /// <summary>
    /// Returns the stored sensitivity of the matching mapping, or 0.5 if none matches. With several
    /// matches, the last one wins.
    /// </summary>
    private float GetAnalogSensitivityFromPlayerConfig() 
    {
        GameButtonMapping game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID];

        // determine which control config to search
        GameSpecificButtonMapping[] specific_button_mappings = null;
        float analog_sensitivity = 0.5f;

        switch (currentConfig)
        {
            case Controls.ControlConfig.gamePadConfig:
                specific_button_mappings = game_button_mapping.gamepadButtonMappings;
                break;
            case Controls.ControlConfig.keyboardConfig:
                specific_button_mappings = game_button_mapping.keyboardButtonMappings;
                break;
            case Controls.ControlConfig.mouseConfig:
                specific_button_mappings = game_button_mapping.mouseButtonMappings;
                break;
        }

        // now search the game specific controls for this emulator button and update text accordingly.
        int count = specific_button_mappings.Length;
        for (int i = 0; i < count; i++)
        {
            // match emulator button ids.
            if (specific_button_mappings[i].emulatorButtonID == buttonSource.emulatorButtonID &&
                specific_button_mappings[i].emulatorButtonType == buttonSource.emulatorButtonType)
            {
                analog_sensitivity = specific_button_mappings[i].analogSensitity;
            }
        }

        return analog_sensitivity;
    }


    /// <summary>
    /// Returns the last mapping that matches emulator button ID and type in the current config, or
    /// null.
    /// </summary>
    private GameSpecificButtonMapping GetSpecificMapping() 
    {
        GameSpecificButtonMapping specific_mapping = null;

        GameSpecificButtonMapping[] specific_button_mappings = null;

        GameButtonMapping game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID];  

        switch (currentConfig)
        {
            case Controls.ControlConfig.gamePadConfig:
                specific_button_mappings = game_button_mapping.gamepadButtonMappings;
                break;
            case Controls.ControlConfig.keyboardConfig:
                specific_button_mappings = game_button_mapping.keyboardButtonMappings;
                break;
            case Controls.ControlConfig.mouseConfig:
                specific_button_mappings = game_button_mapping.mouseButtonMappings;
                break;
        }                                                                                                    

        // now search the game specific controls for this emulator button and update text accordingly.
        int count = specific_button_mappings.Length;
        for (int i = 0; i < count; i++)
        {
            // match emulator button ids.
            if (specific_button_mappings[i].emulatorButtonID == buttonSource.emulatorButtonID &&
                specific_button_mappings[i].emulatorButtonType == buttonSource.emulatorButtonType)
            {
                specific_mapping = specific_button_mappings[i];
            }
        }

        return specific_mapping;
    }


    private void UpdateSensitvityNumber()
    {
        float sensitivity = GetAnalogSensitivityFromPlayerConfig();
        if (sensitivityScript != null)
        {
            // read number from 0-10 information passed in as a float 0->1 , instruct display to show the correct number.
            int number = (int)( sensitivity * sensitivityScript.max);
            sensitivityScript.SetNumber(number);
        }
    }


    private void UpdateAnalogInputMode() 
    {
        // update the inner object - enumerate from its values a grab the entry in the array corresponding to this emulator button.

        GameSpecificButtonMapping specific_mapping = GetSpecificMapping();

        if (specific_mapping != null && analogMovementScript != null)
        {
            AnalogMovementFunctionality analog_functionality = specific_mapping.analogMovementType;

            // Mouse-category games always report relative movement for their mouse-input entry,
            // whatever mode is stored.
            if (GameInfo.IsGameCategory(gameID, GAMECATEGORYFLAG_USES_MOUSE_INPUT) == true &&
               currentConfig == Controls.ControlConfig.mouseConfig &&
               specific_mapping.emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT)
            {
                analog_functionality = AnalogMovementFunctionality.AnalogMovementRelative;
            }

            analogMovementScript.SetInputMode(analog_functionality);
        }
    }


    // save button needs to invote the associated button to save its state - a singleton object called from the save button will invoke this.
    // call most derived version
    public virtual void SaveButtonInfo()
    {
        if (currentConfig == Controls.ControlConfig.gamePadConfig)
        {
            UpdatePlayerGampadButtonMappings();
        }
        else
        {
            UpdatePlayerKeyboardMouseMappings();
        }
    }


    private void UpdatePlayerGampadButtonMappings()
    {
        GameButtonMapping game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID];

        // update the player controls for this emulator button.
        int count = game_button_mapping.gamepadButtonMappings.Length;
        for (int i = 0; i < count; i++)
        {
            // match emulator button ids.
            if (game_button_mapping.gamepadButtonMappings[i].emulatorButtonID == buttonSource.emulatorButtonID &&
                game_button_mapping.gamepadButtonMappings[i].emulatorButtonType == buttonSource.emulatorButtonType &&
                buttonInfo.Remappable)
            {
                // update player configuration flag and keyboard id.
                if (abstractButtonID > 0 && gamepadAnalogInput == Controls.GamepadAnalogMultiAxisInput.InvalidDevice)
                {
                    if (abstractButtonID != buttonInfo.defaultAbstractControlButtonID)
                    {
                        game_button_mapping.gamepadButtonMappings[i].playerRemappedControls = true;
                        game_button_mapping.gamepadButtonMappings[i].playerRemappedAbstractButtonID = abstractButtonID;

                    }
                    // button assigned to default - reset flag
                    else
                    {
                        game_button_mapping.gamepadButtonMappings[i].playerRemappedControls = false;
                    }
                }
                else if (game_button_mapping.gamepadButtonMappings[i].gamepadAnalogInputType != Controls.GamepadAnalogMultiAxisInput.InvalidDevice)
                {
                    game_button_mapping.gamepadButtonMappings[i].playerRemappedControls = true;

                    game_button_mapping.gamepadButtonMappings[i].playerRemappedAbstractButtonID = abstractButtonID;
                }

                // save the sensitivy
                if (sensitivityScript != null)
                {
                    int sensitivity_number = sensitivityScript.GetNumber();
                    // Both operands are cast to float, so 7 / 10 gives 0.7 rather than integer 0.
                    float analog_sensitivity_value = (float)sensitivity_number / (float)sensitivityScript.max;

                    this.analogSensitivity = analog_sensitivity_value;
                }

                game_button_mapping.gamepadButtonMappings[i].analogSensitity = analogSensitivity;

                // get the movement type
                if (analogMovementScript != null)
                {
                    game_button_mapping.gamepadButtonMappings[i].analogMovementType = analogMovementScript.GetInputMode();
                }
            }
        }
    }


    /// <summary>
    /// Saves key, mouse mode and sensitivity for this entry. It always ends remapping afterwards,
    /// even when called from mode toggles or sibling swaps.
    /// </summary>
    private void UpdatePlayerKeyboardMouseMappings()
    {
        GameButtonMapping game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID];

        // determine which control config to search
        GameSpecificButtonMapping[] specific_button_mappings = null;

        switch (currentConfig)
        {
            case Controls.ControlConfig.keyboardConfig:
                specific_button_mappings = game_button_mapping.keyboardButtonMappings;
                break;
            case Controls.ControlConfig.mouseConfig:
                specific_button_mappings = game_button_mapping.mouseButtonMappings;
                break;
        }

        // now search the game specific controls for this emulator button and update text accordingly.
        int count = specific_button_mappings.Length;
        for (int i = 0; i < count; i++)
        {
            // match emulator button ids.
            if (specific_button_mappings[i].emulatorButtonID == buttonSource.emulatorButtonID &&
                specific_button_mappings[i].emulatorButtonType == buttonSource.emulatorButtonType &&
                buttonInfo.Remappable)
            {
                // update player configuration flag and keyboard id.
                if (keyboardKeyID != specific_button_mappings[i].defaultKeyboardKeyID)
                {
                    specific_button_mappings[i].playerRemappedControls = true;
                    specific_button_mappings[i].playerRemappedKeyID = keyboardKeyID;
                }
				else 
				{
					// button assigned to default - reset flag
					specific_button_mappings[i].playerRemappedControls = false;
				}

                specific_button_mappings[i].useMouseInputForAnalogInput = useMouseForAnalogInput;

                if (sensitivityScript != null)
                {
                    int sensitivity_number = sensitivityScript.GetNumber();
                    float analog_sensitivity_value = (float)sensitivity_number / (float)sensitivityScript.max;

                    this.analogSensitivity = analog_sensitivity_value;
                }

                specific_button_mappings[i].analogSensitity = analogSensitivity;

                // this could be used as a general case button eg not theat the trakball and mouse combination but
                // the normal button case
                ToggleMouseInputOnOtherPlayers(i);

                // get the movement type
                if (analogMovementScript != null)
                {
                    specific_button_mappings[i].analogMovementType = analogMovementScript.GetInputMode();
                }

            }
        }

        RemappingCompleted();
        if (parentInputSource != null)
        {
            parentInputSource.UnSelected();
        }

    }


    // method called when user has remapped this button 
    private void NotifyParentOfKeyboardIDChange() 
    {
        // Gamepad conflicts are not sent from here. LateUpdate notifies siblings with abstract
        // button IDs instead.
        if (currentConfig == Controls.ControlConfig.keyboardConfig ||
            currentConfig == Controls.ControlConfig.mouseConfig)
        {
            ConfigureControlsPanel.ChildButtonChangedKeyboardAssignment(previousKeyboardID, keyboardKeyID,this);
        }
    }


    // This is a very importnat method , it handles the case where this button has been remapped to a different keyboard control / mouse control scheme.
    // this button however has no knowledge of the emulator button siblings which have also been remapped , for example a different button on 
    // the control screen has been remapped to the same keyboard button , then this methos gets called by the parent.
    // the job of this method is to query if this button is using that particular keyboard input then update to the new keyboard input to resolve 
    // duplicate mappings.
    public void SwapKeyboardKeysAsRequired(KeyCode replacement_keyboardID, KeyCode current_keyboard_ID) 
    {
        if (currentConfig == Controls.ControlConfig.keyboardConfig ||
            currentConfig == Controls.ControlConfig.mouseConfig)
        {
            if (this.keyboardKeyID == current_keyboard_ID)
            {
                AssignNewKeyboardID(replacement_keyboardID);
                UpdatePlayerKeyboardMouseMappings();
            }
        }
    }


    // used when player remaps gamepad inputs
    public void SwapKeyboardKeysAsRequired(uint previous_button_id, uint current_button_ID) 
    {
        if (currentConfig == Controls.ControlConfig.gamePadConfig)
        {
            // if this button uses the newly assigned id it takes over the previous id of the sibling to settle the conflict.
            if (abstractButtonID == current_button_ID)
            {
                // Takes the sibling's previous button, so that two entries trade bindings instead
                // of both holding the same button.
                abstractButtonID = previous_button_id;
                UpdateMappedButtonSprite();
                UpdatePlayerGampadButtonMappings();
            }
        }
    }


    /// <summary>
    /// Keeps previousKeyboardID one step behind, so conflict resolution can give a sibling the key
    /// this entry had before.
    /// </summary>
    private void AssignNewKeyboardID(KeyCode new_keyboard_id) 
    {
        // assign controls to this button and update required state flags.
        previousKeyboardID = keyboardKeyID;
        keyboardKeyID = new_keyboard_id;
        keyboardInputText.text = KeyNamer.Translate(keyboardKeyID);

        SwapSpriteForKeyboardArrowKeys();
    }


    // needs to be called after the mouse has been enabled - say for trakball.
    // only toggled the dual trakbal games - add specifc methods here but this is not ideal as it
    // depends on game name.
    public void ToggleMouseInputOnOtherPlayers(int button_index)
    {
        // Nothing is done when this entry is not using the mouse, so disabling the mouse never
        // touches other players.
        if (useMouseForAnalogInput == false)
        {
            return;
        }

        // iterate for each other player , find the mouse button element which is assignd to this , change its remapped flag
        // to true and set its keyboard assignment to keyboard id of the choice of the parent.
        bool mouse_style_input = false;
        string game_name = GameInfo.GetGameByID(gameID).itemName;

        if (game_name == "Pong" || game_name == "Warlords")
        {
            mouse_style_input = true;
        }

        if (buttonInfo.inputType == InputType.InputType_Lanlevex_Paddle)
        {
            int _num_players = GameInfo.GetGameByID(gameID).supportedPlayers;

            if (_num_players > 1)
            {
                mouse_style_input = true;
            }
        }

        if (mouse_style_input == true)
        {
            int count = 4;
            for (int i = 0; i < count; i++)
            {
                if (i != playerID)
                {
                    PlayerGameButtonMapping player_mapping = ButtonMappingManager.GetPlayerButtonMappings(i);


                    if (player_mapping != null)
                    {
                        GameButtonMapping game_button_mapping = player_mapping.gameButtonMapping[gameID];

                        GameSpecificButtonMapping[] specific_button_mappings = game_button_mapping.mouseButtonMappings;

                        if (specific_button_mappings != null)
                        {
                            // Uses the same array index for other players, so it assumes their
                            // mouse mapping arrays share this layout. The ID check stops it
                            // writing to a different entry.
                            if (specific_button_mappings[button_index].emulatorButtonID == buttonSource.emulatorButtonID)
                            {
                                specific_button_mappings[button_index].playerRemappedControls = true;
                                specific_button_mappings[button_index].playerRemappedKeyID = keyboardKeyID;
                                specific_button_mappings[button_index].useMouseInputForAnalogInput = false;
                                specific_button_mappings[button_index].mouseFunctionality = MouseFunctionality.MouseFunctionalityNotSet;
                            }
                        }
                    }
                }
            }
        }
    }
    


    /// <summary>
    /// Gamepad remapping is polled here once the input cooldown has expired. Keyboard and mouse
    /// remapping happen in OnGUI.
    /// </summary>
    private void LateUpdate() 
    {
        // check if in remapping mode
        if (selected && inputCoolDown < 0.0f)
        {
            bool was_cancelled = CheckCancelRemap();
            if (was_cancelled) 
            {
                return;
            }

            if (currentConfig == Controls.ControlConfig.gamePadConfig)
            {
                // give priority to the following types of buttons as these dual roles , eg they can be digital or 
                // mapped to an analogue axis if it is in the range 1/3rds > x > 2/3rds
                if (buttonInfo.inputType == InputType.InputType_Arcade_Trackball ||
                   buttonInfo.inputType == InputType.InputType_Arcade_Spinner ||
                   buttonInfo.inputType == InputType.InputType_Arcade_Analog_Joystick ||
                   buttonInfo.inputType == InputType.InputType_Arcade_Analog_Button ||
                   buttonInfo.inputType == InputType.InputType_Lanlevex_Paddle || 
                   buttonInfo.inputType == InputType.InputType_Lanlevex_Light_Gun ||
                   buttonInfo.inputType == InputType.InputType_Arcade_Wheel)
                {
                    // above types are actually analog and digital , notes show anlogue buttons should be restricted to digi mode.

                    if (buttonInfo.inputType == InputType.InputType_Arcade_Analog_Button ||
                        abstractButtonID == ABSTRACT_BUTTON_INVALID_ID)
                    {

                        CheckForAnalogInputAndRemap();

                        
                    }
                }


                uint new_button_id = Controls.GetAbstractButtonPressed(playerID);
                // check if the anog stuff is already assinged to this button , if so assume intent is to remap not change analog values.
                bool is_button_id_assigned_to_analog_axis = IsAbstractButtonInputAssignedToMultiAxisInput(new_button_id);

                if (new_button_id > 0)
                {
                    // check for deselect of active button.
                    uint button_id = Controls.GetAbstractButtonPressed(playerID);
                    if (button_id == ABSTRACT_BUTTON_START)
                    {
                        RemappingCompleted();
                        if (parentInputSource != null)
                        {
                            parentInputSource.UnSelected();
                        }
                        mappedAbstractButtonSprite.gameObject.SetActive(true);
                        return;
                    }
                }


                // do for digital buttons only
                bool is_keyboard_input_type = buttonInfo.inputType == InputType.InputType_Arcade_Button;
                bool is_joystick_input_type = buttonInfo.inputType == InputType.InputType_Lanlevex_Joystick_Button;
                bool is_paddle_input_type = buttonInfo.inputType == InputType.InputType_Lanlevex_Paddle_Button;
                bool is_lanlevex_keypad_input_type = buttonInfo.inputType == InputType.InputType_Lanlevex_Keypad;
                bool is_lanlevex_5200_keypad_input_type = buttonInfo.inputType == InputType.InputType_Lanlevex_5200_Keypad;
                bool is_lanlevex_5200_highlight_input_type = buttonInfo.inputType == InputType.InputType_Lanlevex_5200_Highlight_Key;

                // Only digital input types take a single gamepad button here. Analog types can
                // only change through CheckForAnalogInputAndRemap.
                if (is_keyboard_input_type || is_joystick_input_type || is_paddle_input_type || is_lanlevex_keypad_input_type ||
                    is_lanlevex_5200_keypad_input_type || is_lanlevex_5200_highlight_input_type)
                {
                    // if no analog button has been detected check for button press , update style and sprites as required.
                    if (is_button_id_assigned_to_analog_axis == false && new_button_id > 0)
                    {
                        // get the button which has just been pressed
                        uint button_id = Controls.GetAbstractButtonPressed(playerID);
                        if (button_id != ABSTRACT_BUTTON_START)
                        {
                            uint _previous_button_id = abstractButtonID;
                            abstractButtonID = button_id;
                            UpdateMappedButtonSprite();
                            UpdatePlayerGampadButtonMappings();
                            // The old ID goes to siblings, so an entry that held the new button
                            // takes over this entry's previous one.
                            ConfigureControlsPanel.ChildButtonChangedKeyboardAssignment(_previous_button_id, button_id, this);
                        }

                        RemappingCompleted();
                        if (parentInputSource != null)
                        {
                            parentInputSource.UnSelected();
                        }
                        mappedAbstractButtonSprite.gameObject.SetActive(true);
                    }
                }
            }
        }
    }


    private Controls.GamepadAnalogMultiAxisInput GetAxisTypeFromAbstractButtonID(uint abstract_button_id) 
    {
        Controls.GamepadAnalogMultiAxisInput analog_input = Controls.GamepadAnalogMultiAxisInput.InvalidDevice;

        switch (abstract_button_id)
        { 
            case ABSTRACT_BUTTON_LEFT_STICK_UP:
                analog_input = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_DOWN:
                analog_input = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_LEFT:
                analog_input = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_RIGHT:
                analog_input = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_UP:
                analog_input = Controls.GamepadAnalogMultiAxisInput.RightThumbStick;
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_DOWN:
                analog_input = Controls.GamepadAnalogMultiAxisInput.RightThumbStick;
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_LEFT:
                analog_input = Controls.GamepadAnalogMultiAxisInput.RightThumbStick;
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_RIGHT:
                analog_input = Controls.GamepadAnalogMultiAxisInput.RightThumbStick;
                break;
            case ABSTRACT_BUTTON_DPAD_UP:
                analog_input = Controls.GamepadAnalogMultiAxisInput.Dpad;
                break;
            case ABSTRACT_BUTTON_DPAD_DOWN:
                analog_input = Controls.GamepadAnalogMultiAxisInput.Dpad;
                break;
            case ABSTRACT_BUTTON_DPAD_LEFT:
                analog_input = Controls.GamepadAnalogMultiAxisInput.Dpad;
                break;
            case ABSTRACT_BUTTON_DPAD_RIGHT:
                analog_input = Controls.GamepadAnalogMultiAxisInput.Dpad;
                break;
        }

        return analog_input;
    }


    /// <summary>
    /// Returns true only when the game has a multi-axis entry and some gamepad mapping already uses
    /// the device that this button belongs to. Face buttons and triggers always give false.
    /// </summary>
    private bool IsAbstractButtonInputAssignedToMultiAxisInput(uint abstract_button_id) 
    {
        // check if this game supports  multi axis inputs - if so continue, else return false.
        bool multi_axis_button_exists = false;

        // game buttons then be queried to see if they match the left stick, right stick or dpad
        ButtonInfo[] button_info_array = GetGameButtonInfo();


        if (button_info_array != null)
        {
            for (int i = 0; i < button_info_array.Length; i++)
            {
                // multi axis buttons always have at the minimum a friendly name , no type - and no emulator button id.
                if (button_info_array[i].emulatorButtonID == UNSUPPORTED_EMULATOR_BUTTON_INDEX)
                {
                    multi_axis_button_exists = true;
                }
            }
        }

        // early exit
        if (multi_axis_button_exists == false) 
        {
            return false;
        }


        bool multi_axis_input_in_use = false;
        // return true if the new abstract button id is a multi axis button and an eisting assignment already exists.
        Controls.GamepadAnalogMultiAxisInput multi_axis_input = GetAxisTypeFromAbstractButtonID(abstract_button_id);
        // iterate all other gampad configs , check if type exists ,


        GameSpecificButtonMapping[] game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID].gamepadButtonMappings;
        // now search the game specific controls for this emulator button and update text accordingly.
        int count = game_button_mapping.Length;
        for (int i = 0; i < count; i++)
        {
            if (multi_axis_input != Controls.GamepadAnalogMultiAxisInput.InvalidDevice && 
                game_button_mapping[i].gamepadAnalogInputType == multi_axis_input)
            {
                multi_axis_input_in_use = true;
            }
        }

        return multi_axis_input_in_use;  
    }

 
    private void UpdateMappedButtonSprite() 
    {
        HideArrows();
        LoadAndAssignAbstractButtonSprite(abstractButtonID);
    }


    // gets called when the unresgistered multi axis matches a supported multi axis input such as left stick in 
    // dual analog to initiate remapping to s different input on the gond be remapping process.
    // if the multi axis matches up say to dpad , joystick button 'up' then this method makes the emulator button bound to that input 
    // sibling check for 'up' be bound to the old emulator button.
    private bool ButtonsMappedToAnalogInput(Controls.GamepadAnalogMultiAxisInput analog_input)
    {
        bool wasMapped = false;
        GameSpecificButtonMapping[] game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID].gamepadButtonMappings;
        for (int i = 0; i < game_button_mapping.Length; i++)
        {
            uint ab_button_id = 0;
            if (game_button_mapping[i].playerRemappedControls)
            {
                ab_button_id = game_button_mapping[i].playerRemappedAbstractButtonID;
            }
            else
            {
                ab_button_id = game_button_mapping[i].defaultAbstractButtonID;
            }

            Controls.GamepadAnalogMultiAxisInput check_input = GetAxisTypeFromAbstractButtonID(ab_button_id);
            if (check_input == analog_input)
            {
                wasMapped = true;
            }
        }

        return wasMapped;
    }



    /// <summary>
    /// Binds the first analog movement found. Triggers are checked before sticks and the dpad, and
    /// the left trigger wins over the right.
    /// </summary>
    private void CheckForAnalogInputAndRemap()
    {
        Controls.PadState pad_state = Controls.GetPadState(playerID);

        bool is_multi_axis_input_type = buttonInfo.inputType == InputType.InputType_Arcade_Trackball ||
                                        buttonInfo.inputType == InputType.InputType_Arcade_Analog_Joystick || // The fireflash style device,
                                        buttonInfo.inputType == InputType.InputType_Arcade_Spinner ||
                                        buttonInfo.inputType == InputType.InputType_Lanlevex_Paddle || 
                                        buttonInfo.inputType == InputType.InputType_Lanlevex_Light_Gun ||
                                        buttonInfo.inputType == InputType.InputType_Arcade_Wheel;

        bool did_any_axis_get_updated = false;
        string sprite_name = string.Empty;

        // Multi-axis entries with ID -1 can only take a stick or the dpad, never a trigger.
        if (is_multi_axis_input_type && buttonInfo.emulatorButtonID == UNSUPPORTED_EMULATOR_BUTTON_INDEX)
        {

            did_any_axis_get_updated = CheckMultiAxisDevices(pad_state, false);
        }
        else 
        {

            float left_trigger = pad_state.leftTrigger;
            float right_trigger = pad_state.rightTrigger;

            if (left_trigger > DIGITAL_TRIGGER_DEADZONE)
            {
                gamepadAnalogInput = Controls.GamepadAnalogMultiAxisInput.LeftTrigger;
                did_any_axis_get_updated = true;
                abstractButtonID = ABSTRACT_BUTTON_LEFT_TRIGGER;

                analogMovementWidget.SetActive(false);
            }
            else if (right_trigger > DIGITAL_TRIGGER_DEADZONE)
            {
                gamepadAnalogInput = Controls.GamepadAnalogMultiAxisInput.RightTrigger;
                did_any_axis_get_updated = true;
                abstractButtonID = ABSTRACT_BUTTON_RIGHT_TRIGGER;
                analogMovementWidget.SetActive(false);
            }
            else
            {
                did_any_axis_get_updated = CheckMultiAxisDevices(pad_state, false);
            }
        }
        
        if (did_any_axis_get_updated == true)
        {
            switch (gamepadAnalogInput)
            {
                case Controls.GamepadAnalogMultiAxisInput.LeftThumbStick:
                    // Whole-device bindings clear the digital ID, so GetAbstractSpriteName picks
                    // the icon from the analog type. Triggers keep their trigger ID.
                    abstractButtonID = ABSTRACT_BUTTON_INVALID_ID;
                    sprite_name = "XB_Left_Analog";
                    break;
                case Controls.GamepadAnalogMultiAxisInput.RightThumbStick:
                    abstractButtonID = ABSTRACT_BUTTON_INVALID_ID;
                    sprite_name = "XB_Right_Analog";
                    break;

                case Controls.GamepadAnalogMultiAxisInput.Dpad:
                    abstractButtonID = ABSTRACT_BUTTON_INVALID_ID;
                    sprite_name = "XB_Dpad";
                    break;
                case Controls.GamepadAnalogMultiAxisInput.RightTrigger:
                    sprite_name = "XB_Right_Trigger";
                    break;
                case Controls.GamepadAnalogMultiAxisInput.LeftTrigger:
                    sprite_name = "XB_Left_Trigger";
                    break;
            }

            // load sprite and assign 
            string relative_filename = ABSTRACT_BUTTON_SPRITE_DIRECTORY + sprite_name;
            Sprite sprite = Resources.Load<Sprite>(relative_filename);
            // error check  - assign material for this game to sprite renderer
            if (mappedAbstractButtonSprite != null)
            {
                mappedAbstractButtonSprite.sprite = sprite;
                mappedAbstractButtonSprite.gameObject.SetActive(true);
            }

            // save the data 
            GameButtonMapping game_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(playerID).gameButtonMapping[gameID];

            // update the player controls for this emulator button.
            int count = game_button_mapping.gamepadButtonMappings.Length;
            for (int i = 0; i < count; i++)
            {
                if (did_any_axis_get_updated == true)
                { 
                    // match input types 
                    if (game_button_mapping.gamepadButtonMappings[i].inputType == buttonInfo.inputType &&
                        game_button_mapping.gamepadButtonMappings[i].emulatorButtonID == buttonSource.emulatorButtonID &&
                        game_button_mapping.gamepadButtonMappings[i].emulatorButtonType == buttonSource.emulatorButtonType)
                    {
                        game_button_mapping.gamepadButtonMappings[i].gamepadAnalogInputType = gamepadAnalogInput;
                        game_button_mapping.gamepadButtonMappings[i].playerRemappedControls = true;
                        game_button_mapping.gamepadButtonMappings[i].analogSensitity = analogSensitivity;

                        // clear UI state information
                        RemappingCompleted();
                        if (parentInputSource != null)
                        {
                            parentInputSource.UnSelected();
                        }
                    }
                }
            }
        }
    }


    // needed in overridden method spinner as the spinner sprites differ.
    private bool CheckMultiAxisDevices(Controls.PadState pad_state, bool check_thumbsticks_only) 
    {
        bool had_any_axis_updated = false;

        // check right stick , see if it has moved sufficiently far then update the instance and flag
        float  right_stick_x = pad_state.rightStick.pos.x;
        float right_stick_y = pad_state.rightStick.pos.y;
        if (Mathf.Abs(right_stick_x) >= ANALOG_DIGITAL_CROSSOVER  ||
            Mathf.Abs(right_stick_y) >= ANALOG_DIGITAL_CROSSOVER)
        {
            // check we are not positng to something which is already allocated to an absolute input value
            bool buttons_mapped =  ButtonsMappedToAnalogInput(Controls.GamepadAnalogMultiAxisInput.RightThumbStick);
            // if something has been already allocated to the kind of axis the new axis has resolved to
            // move that thing over to the old axis the old emulator button was assigned to in order to accomadte 
            // reconfiguration like for dual analog joysticks.
            if (buttons_mapped)
            {
                // will always auto mape onto an already remapped emualtor button to resolve conflict for reuse especially in dual analog control.
                ConfigureControlsPanel.SwapAnalogControlsOnSiblings(gamepadAnalogInput, Controls.GamepadAnalogMultiAxisInput.RightThumbStick);
            }

            gamepadAnalogInput = Controls.GamepadAnalogMultiAxisInput.RightThumbStick;
            had_any_axis_updated = true;
        }

        float left_stick_x = pad_state.leftStick.pos.x;
        float left_stick_y = pad_state.leftStick.pos.y;
        if (Mathf.Abs(left_stick_x) >= ANALOG_DIGITAL_CROSSOVER ||
            Mathf.Abs(left_stick_y) >= ANALOG_DIGITAL_CROSSOVER)
        {
            bool buttons_mapped = ButtonsMappedToAnalogInput(Controls.GamepadAnalogMultiAxisInput.LeftThumbStick);
            // if something has been already allocated to the kind of axis the new axis has resolved to
            // move that thing over to the old axis the old emulator button was assigned to in order to accomadte 
            // reconfiguration like for dual analog joysticks.
            if (buttons_mapped)
            {
                // will always auto mape onto an already remapped emualtor button to resolve conflict for reuse especially in dual analog control.
                ConfigureControlsPanel.SwapAnalogControlsOnSiblings(gamepadAnalogInput, Controls.GamepadAnalogMultiAxisInput.LeftThumbStick);
            }

            gamepadAnalogInput = Controls.GamepadAnalogMultiAxisInput.LeftThumbStick;
            had_any_axis_updated = true;
        }

        // check d pad 
        float dpad_x = pad_state.dpadAsAnalog.pos.x;
        float dpad_y = pad_state.dpadAsAnalog.pos.y;
        if (Mathf.Abs(dpad_x) >= ANALOG_DIGITAL_CROSSOVER ||
            Mathf.Abs(dpad_y) >= ANALOG_DIGITAL_CROSSOVER && check_thumbsticks_only == false)
        {
            bool buttons_mapped = ButtonsMappedToAnalogInput(Controls.GamepadAnalogMultiAxisInput.Dpad);
            // if something has been already allocated to the kind of axis the new axis has resolved to
            // move that thing over to the old axis the old emulator button was assigned to in order to accomadte 
            // reconfiguration like for dual analog joysticks.
            if (buttons_mapped)
            {
                // will always auto mape onto an already remapped emualtor button to resolve conflict for reuse especially in dual analog control.
                ConfigureControlsPanel.SwapAnalogControlsOnSiblings(gamepadAnalogInput, Controls.GamepadAnalogMultiAxisInput.Dpad);
            }

            gamepadAnalogInput = Controls.GamepadAnalogMultiAxisInput.Dpad;
            had_any_axis_updated = true;
        }


        // After a bind, the analog mode toggle is shown only for the right stick or an unassigned
        // device, and never for Lunar Lander.
        if (had_any_axis_updated == true && gameID != LUNAR_LANDER_GAME_ID)
        {
            if (gamepadAnalogInput == Controls.GamepadAnalogMultiAxisInput.InvalidDevice ||
                gamepadAnalogInput == Controls.GamepadAnalogMultiAxisInput.RightThumbStick)
            {
                analogMovementWidget.SetActive(true);
            }
            else
            {
                analogMovementWidget.SetActive(false);
            }
        }
        else if(had_any_axis_updated == true && gameID == LUNAR_LANDER_GAME_ID)
        {
            analogMovementWidget.SetActive(false);
        }

        return had_any_axis_updated;
    }



        // switch analog mapping between analog assignments to an already registered multi axis button to make reconfiguration from oen input to another
        // possible.
        public void SwapAnalogControls(Controls.GamepadAnalogMultiAxisInput source, Controls.GamepadAnalogMultiAxisInput target) {
            bool is_selected = selected;

            // don't remap the the correct control , this is an index not the control itslef - so we better assume this object is in correct asymmetric ponition
        // to begin it off.
            if (!is_selected) {
                Controls.GamepadAnalogMultiAxisInput checker = GetAxisTypeFromAbstractButtonID(abstractButtonID);

                if (checker == target)
                {
                    GenericDirection directionType = GetGenericDirectionFromAbstractID();
                    switch (source)
                    {
                        // should be relatively straight forward , these should absolutely corespond to the current abstractID if
                        // the check is correct.
                        case Controls.GamepadAnalogMultiAxisInput.Dpad:
                            {
                                switch (directionType)
                                {
                                    case GenericDirection.UP:
                                        abstractButtonID = ABSTRACT_BUTTON_DPAD_UP;
                                        break;
                                    case GenericDirection.DOWN:
                                        abstractButtonID = ABSTRACT_BUTTON_DPAD_DOWN;
                                        break;
                                    case GenericDirection.LEFT:
                                        abstractButtonID = ABSTRACT_BUTTON_DPAD_LEFT;
                                        break;
                                    case GenericDirection.RIGHT:
                                        abstractButtonID = ABSTRACT_BUTTON_DPAD_RIGHT;
                                        break;
                                }
                            }
                            break;
                        // should be relatively straight forward , these should absolutely corespond to the current abstractID if
                        // the check is correct.
                        case Controls.GamepadAnalogMultiAxisInput.LeftThumbStick:
                            {
                                switch (directionType)
                                {
                                    case GenericDirection.UP:
                                        abstractButtonID = ABSTRACT_BUTTON_LEFT_STICK_UP;
                                        break;
                                    case GenericDirection.DOWN:
                                        abstractButtonID = ABSTRACT_BUTTON_LEFT_STICK_DOWN;
                                        break;
                                    case GenericDirection.LEFT:
                                        abstractButtonID = ABSTRACT_BUTTON_LEFT_STICK_LEFT;
                                        break;
                                    case GenericDirection.RIGHT:
                                        abstractButtonID = ABSTRACT_BUTTON_LEFT_STICK_RIGHT;
                                        break;
                                }
                            }
                            break;
                        case Controls.GamepadAnalogMultiAxisInput.RightThumbStick:
                            {
                                switch (directionType)
                                {
                                    case GenericDirection.UP:
                                    abstractButtonID = ABSTRACT_BUTTON_RIGHT_STICK_UP;
                                        break;
                                    case GenericDirection.DOWN:
                                    abstractButtonID = ABSTRACT_BUTTON_RIGHT_STICK_DOWN;
                                        break;
                                    case GenericDirection.LEFT:
                                    abstractButtonID = ABSTRACT_BUTTON_RIGHT_STICK_LEFT;
                                        break;
                                    case GenericDirection.RIGHT:
                                    abstractButtonID = ABSTRACT_BUTTON_RIGHT_STICK_RIGHT;
                                        break;
                                }
                            }
                            break;
                    }

                    UpdateMappedButtonSprite();
                    UpdatePlayerGampadButtonMappings();
                }
            }
           
        }



    /// <summary>
    /// Gives the direction of the current button on a stick or the dpad. Any other button gives
    /// UNKNOWN_DIRECTION.
    /// </summary>
    private GenericDirection GetGenericDirectionFromAbstractID()
    {
        GenericDirection directionType = GenericDirection.UNKNOWN_DIRECTION;
        switch (abstractButtonID)
        {
            case ABSTRACT_BUTTON_LEFT_STICK_UP:
                directionType = GenericDirection.UP;
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_DOWN:
                directionType = GenericDirection.DOWN;
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_LEFT:
                directionType = GenericDirection.LEFT;
                break;
            case ABSTRACT_BUTTON_LEFT_STICK_RIGHT:
                directionType = GenericDirection.RIGHT;
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_UP:
                directionType = GenericDirection.UP;
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_DOWN:
                directionType = GenericDirection.DOWN;
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_LEFT:
                directionType = GenericDirection.LEFT;
                break;
            case ABSTRACT_BUTTON_RIGHT_STICK_RIGHT:
                directionType = GenericDirection.RIGHT;
                break;
            // digitals
            case ABSTRACT_BUTTON_DPAD_UP:
                directionType = GenericDirection.UP;
                break;
            case ABSTRACT_BUTTON_DPAD_DOWN:
                directionType = GenericDirection.DOWN;
                break;
            case ABSTRACT_BUTTON_DPAD_LEFT:
                directionType = GenericDirection.LEFT;
                break;
            case ABSTRACT_BUTTON_DPAD_RIGHT:
                directionType = GenericDirection.RIGHT;
                break;
        }

        return directionType;
    }





    /// <summary>
    /// Restores defaults for this entry and ends remapping, even when there is no mapping to reset.
    /// </summary>
    public void ResetToDefaultMapping() 
    {
        if (buttonMapping != null)
        {
            // reset default mouse supported properties
            if (gameID == LUNAR_LANDER_GAME_ID && GameInfo.GetGameByID(gameID).itemName == LUNAR_LANDER_GAME_NAME &&
                currentConfig == Controls.ControlConfig.gamePadConfig)
            {
                // The Lunar Lander gamepad default is absolute movement. Every other default is
                // relative.
                buttonMapping.analogMovementType = AnalogMovementFunctionality.AnalogMovementAbsolute;
            }
            else
            { 
                buttonMapping.analogMovementType = AnalogMovementFunctionality.AnalogMovementRelative;
            }

            if (analogMovementScript != null)
            {
                analogMovementScript.SetInputMode(buttonMapping.analogMovementType);
                analogMovementScript.UpdateTextDisplay();
            }

            if (currentConfig == Controls.ControlConfig.mouseConfig && buttonInfo.emulatorButtonType == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_USE_MOUSE_INPUT  )
            {
                // Mode is forced to off first, so the toggle below switches on the default enabled
                // mode and saves it. The flags after it are then reset in memory.
                buttonMapping.mouseFunctionality = MouseFunctionality.MouseFunctionalityNotSet;
                HandleMouseInputToggle();
            }
            
            buttonMapping.playerRemappedControls = false;
            buttonMapping.useMouseInputForAnalogInput = false;

            buttonMapping.analogSensitity = 0.5f;
            // The whole-device binding goes back to the one the game's defaults give this entry:
            // a stick, a trigger, or none for a digital entry.
            GameButtonMapping default_mapping = new GameButtonMapping(gameID, playerID);
            GameSpecificButtonMapping[] default_buttons = currentConfig == Controls.ControlConfig.gamePadConfig ? default_mapping.gamepadButtonMappings :
                (currentConfig == Controls.ControlConfig.keyboardConfig ? default_mapping.keyboardButtonMappings : default_mapping.mouseButtonMappings);
            buttonMapping.gamepadAnalogInputType = System.Array.Find(default_buttons, m => m.emulatorButtonID == buttonMapping.emulatorButtonID &&
                m.emulatorButtonType == buttonMapping.emulatorButtonType).gamepadAnalogInputType;

            if (sensitivityScript != null)
            {
                // read number from 0-10 information passed in as a float 0->1 , instruct display to show the correct number.
                int number = 5;
                sensitivityScript.SetNumber(number);
            }
            analogSensitivity = 0.5f;
            useMouseForAnalogInput = false;

            HideArrows();

            switch (currentConfig)
            {
                case Controls.ControlConfig.gamePadConfig:
                    GamepadButtonResetToDefault();
                    break;
                case Controls.ControlConfig.keyboardConfig:
                    KeyboardMouseButtonResetToDefault();
                    break;
                case Controls.ControlConfig.mouseConfig:
                    KeyboardMouseButtonResetToDefault();
                    break;
            }

            
        }

        RemappingCompleted();
        if (parentInputSource != null)
        {
            parentInputSource.UnSelected();
        }
    }


    private void GamepadButtonResetToDefault() 
    {
        abstractButtonID = buttonMapping.defaultAbstractButtonID;
        LoadAndAssignAbstractButtonSprite(buttonMapping.defaultAbstractButtonID);
    }


    private void KeyboardMouseButtonResetToDefault()
    {
        UpdateKeyboardDisplay();
        SwapSpriteForKeyboardArrowKeys();
    }


    /// <summary>
    /// An active sub-widget gets the action first and its result is returned directly. Otherwise
    /// Up, Down and Choose are consumed here, and other actions return false.
    /// </summary>
    public virtual bool HandleUIAction(UIAction action) 
    {
        switch (activeUIElement)
        {
            case ActiveUIWidget.UI_EmulatorButton:
                    break;
            case ActiveUIWidget.UI_AnalogInput:
                    if (analogMovementScript != null)
                    {
                        bool is_unconsumned_input = analogMovementScript.HandleUIAction(action);
                        return is_unconsumned_input;
                    }
                    break;

            case ActiveUIWidget.UI_AnalogSensitivity:
                    if (sensitivityScript != null)
                    {
                        bool is_unconsumned_input = sensitivityScript.HandleUIAction(action);
                        return is_unconsumned_input;
                    }
                    break;
        }

        switch (action)
        {
            case UIAction.Up:
                HandleUIUpAction();
                return true;
            case UIAction.Down:
                HandleUIDownAction();
                return true;
            case UIAction.Choose:
                HandleUIChooseAction();
                return true;
        }

        return false;
    }


    private void HandleUIUpAction() 
    {
        GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);

        // On the first entry, Up does nothing, so focus never moves above the list.
        if (firstMappableButton == false) 
        {
            // by default we select the next button , one of the subclass exceptions to this rule
            // is the rump case of sibling configure panels where there are more than one emulator button mapping panel.
            // say if you have two trakball pannels , the prvious implementation would see the above and below intead of going
            // betwen the inside elements of the trakball and so forth.
            SelectPreviousButton();
        }
    }


    /// <summary>
    /// 1 means arriving from the previous entry and lands on the button. -1 means arriving from the
    /// next entry and lands on sensitivity when it is visible.
    /// </summary>
    public virtual void SetCurrentlySelectedButton(int direction) 
    {
        switch (direction)
        {
           case 1://PREVIOUS
            SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);
            break;
           case -1://NEXT
            if (sensitivityWidget.gameObject.activeInHierarchy)
            {
                SetActiveUIElement(ActiveUIWidget.UI_AnalogSensitivity);
            }
            else 
            {
                SetActiveUIElement(ActiveUIWidget.UI_EmulatorButton);
            }
            break;
        }
    }

    
    public void SelectPreviousButton()
    {
        SetFocus(false);
        ConfigureControlsPanel.GetInstance().SelectPreviousMappableButton();
    }


    private void HandleUIDownAction() 
    {
        GameControl.control.audioManager.PlayUISound(AudioManager.SOUND_Cursor);

        // Down goes to the analog mode toggle, then to sensitivity, then to the next entry,
        // skipping any widget that is hidden.
        if (analogMovementScript != null)
        {
            if (analogMovementWidget.gameObject.activeInHierarchy)
            {
                SetActiveUIElement(ActiveUIWidget.UI_AnalogInput);
                SetFocus(false);
            }
            else if (sensitivityWidget.gameObject.activeInHierarchy)
            {
                SetActiveUIElement(ActiveUIWidget.UI_AnalogSensitivity);
                SetFocus(false);
            }
            else
            {
                SelectNextButton();
            }
        }
        else 
        {
            SelectNextButton();
        }
    }


    public void SelectNextButton() 
    { 
        SetFocus(false);

        // Resets the sub-widget so that returning to this entry starts on the button itself.
        activeUIElement = ActiveUIWidget.UI_EmulatorButton;
        ConfigureControlsPanel.GetInstance().SelectNextMappableButton();     
    }


    private void HandleUIChooseAction() 
    {
        switch (activeUIElement)
        {
            // handle the slider - like spinne rconfiguration , implement subclass for multiple selectors atach
            // them to each super object like spinner controls - or just create a unique case in the spinner which 
            // calls setactiveui to acivate the multiple selectors and make a consumed ui new entry.
            case ActiveUIWidget.UI_AnalogInput:
                break;
            // sensitivity widget ui logic should be self containted, add call back to this class to 
            // cause repositioning if necessary
            case ActiveUIWidget.UI_AnalogSensitivity:
                break;
            // talk back to the superclass / user as required.
            case ActiveUIWidget.UI_EmulatorButton:
                OnClick();
                break;
        }
    }


    private enum GenericDirection { UNKNOWN_DIRECTION , LEFT, RIGHT , UP , DOWN };
}
