/*
 * Runs a menu for viewing and changing one game's control assignments, per player and per input
 * device. Awake picks a starting device from the first joystick name, and Start wires the button
 * callbacks and builds the widgets through ControlsPanel. The first LateUpdate after
 * playerSelectPanel is ready shows or hides the player and mouse buttons for the game given to the
 * static SetGame. Button clicks, and any UI actions that ControlsPanel leaves unhandled, funnel
 * into OnButtonClick. It saves the panel's current assignments before rebuilding the panel for a
 * new player or device. Back starts a hide animation, and Update destroys the object once it ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ControlsMenu : MonoBehaviour
{
    public ButtonPanel playerSelectPanel;
    public ButtonPanel inputSelectPanel;
    public ButtonPanel miscButtonPanel;

    public ConfigureControlsPanel ControlsPanel;

    /// <summary>
    /// Set in the first LateUpdate where playerSelectPanel reports ready, so the button setup there
    /// runs a single time per menu instance.
    /// </summary>
    private bool initilizatedPanels = false;

    /// <summary>
    /// Zero-based player index: 0 to 3 map to the P1 to P4 buttons. It is passed straight to
    /// ControlsPanel.CreateInputWidgets.
    /// </summary>
    private int playerSelected = 0;

    private const float settingsLeftMin = 406f;
    private const float settingsLeftMax = 526f;

    private const float settingsRightMin = 376f;
    private const float settingsRightMax = 494f;

    public GameObject player1GameObject;
    public GameObject player2GameObject;
    public GameObject player3GameObject;
    public GameObject player4GameObject;
    public GameObject mouseInputGameObject;

    // game_id to be passed in by the previous scene
    private static int gameID = 0;

    /// <summary>
    /// Device whose assignments ControlsPanel shows. Awake sets only gamepad or keyboard, and the
    /// device buttons can also switch it to mouse.
    /// </summary>
    private Controls.ControlConfig currentControlConfig;

    private string[] hintItems = { "Press ~T to change players",
                                   "Choose a control device by pressing ~H",
                    "Choose a control by pressing ~V",
                                   "Press ~E to change the selected control's assignment",
                    "Press ~X to reset assignments to default values",
                                    "Press ~B to go back" };

    /// <summary>
    /// Set by Back. Update then waits for the ControlsMenuHide animation to finish before
    /// destroying the menu.
    /// </summary>
    private bool menu_exiting = false;

    private GameControl gc;
    private GameControl.GameData gd;
    private ListMenu.ListSettingEntry[] listEntries;
    private ListMenu.SettingListItem[] listItems;

    // Use this for initialization
    void Awake()
    {
        // gc and gd are cached from the GameControl singleton. If it does not exist yet they stay
        // null and the overlay reparenting is skipped.
        if (GameControl.control != null)
        {
            gc = GameControl.control;
            gd = gc.gameData;
        }


        // Have to set the parent in Awake, because the buttons have been
        // created as children of this menu in OnContinueGame, and the
        // parent needs to be assigned before the OnTransformParentChanged
        // function is called by the button components
        if (gd != null)
        {
            // Passing false keeps the menu's local layout values rather than preserving its world
            // position under the new parent.
            this.transform.SetParent(gd.overlayCanvas.transform, false);
        }

        initilizatedPanels = false;


        // work out if we have a game controller plugged in  
        var joysticks = Input.GetJoystickNames();
        // Only the first joystick name is checked. A non-empty name selects the gamepad config; a
        // null array, an empty array or an empty first name all fall back to keyboard.
        if (joysticks != null)
        {
                if (joysticks.Length > 0)
            {
                if (joysticks[0] != string.Empty)
                {
                    currentControlConfig = Controls.ControlConfig.gamePadConfig;
                }
                else
                {
                    currentControlConfig = Controls.ControlConfig.keyboardConfig;
                }
            }
                else
            {
                currentControlConfig = Controls.ControlConfig.keyboardConfig;
            }
        }
        else
        {
            currentControlConfig = Controls.ControlConfig.keyboardConfig;
        }

    }

    private void Start()
    {
        // The input device panel gets a click callback but no highlight callback, so only player
        // and misc buttons play the highlight sound.
        playerSelectPanel.SetCallback(OnButtonClick);
        playerSelectPanel.SetHighlightCallback(OnHighlight);
        inputSelectPanel.SetCallback(OnButtonClick);
        miscButtonPanel.SetCallback(OnButtonClick);
        miscButtonPanel.SetHighlightCallback(OnHighlight);

        
        menu_exiting = false;

        // Every opening starts on player 1, so ConstructControlsMenu below builds the widgets for
        // index 0 with the device chosen in Awake.
        playerSelected = 0;

        ConstructControlsMenu();

        gd.menuHintBar.SetHintBar(hintItems, false);
        GetComponent<Animator>().Play("ControlsMenuShow");

        // make sure buttons are actuvated with correct names
        playerSelectPanel.SetButtonText("P1", null);
        playerSelectPanel.SetButtonText("P2", null);
        playerSelectPanel.SetButtonText("P3", null);
        playerSelectPanel.SetButtonText("P4", null);


    }

    // Update is called once per frame
    void Update()
    {
        CheckDigitalInput();

        // After Back, the menu stays alive until the layer 0 state is ControlsMenuHide at
        // normalizedTime 1 or more. Without an Animator it is destroyed on the next frame.
        if (menu_exiting)
        {
            Animator fadeView = gameObject.GetComponent<Animator>();
            if (fadeView != null)
            {
                AnimatorStateInfo state_info = fadeView.GetCurrentAnimatorStateInfo(0);
                if (state_info.IsName("ControlsMenuHide") && state_info.normalizedTime >= 1f)
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }


    // some assets happen after update() so  we have to wait for 1 lateupdate()
    void LateUpdate()
    {
        // Waiting for playerSelectPanel.isReady means visibility changes are applied only once the
        // panel can take them. The flag stops the setup from repeating on later frames.
        if(initilizatedPanels == false && playerSelectPanel.isReady)
        { 
            initilizatedPanels = true;

            // key these on the game selected from the games menu 
            int number_of_players = GameInfo.GetGameByID(gameID).supportedPlayers;
                
            SetupNumberOfPlayersButtons(number_of_players);

            SetupInputRadioButtonOrder();

            HideMouseInputAsRequired();


            inputSelectPanel.Show();
            miscButtonPanel.Show();
            playerSelectPanel.Show();
            inputSelectPanel.Show();
            miscButtonPanel.Show();
        }
    }

    void SetupInputRadioButtonOrder()
    {
        string[] nav_structure = { "GamepadControls", "KeyboardControls", "MouseControls" };
        inputSelectPanel.DefineNavigation(nav_structure, 0);

        // There is no case for the mouse config, so when the current device is mouse no device
        // button is selected here.
        switch (currentControlConfig)
        {
            case Controls.ControlConfig.gamePadConfig: { inputSelectPanel.SelectButton("GamepadControls"); break; }
            case Controls.ControlConfig.keyboardConfig: { inputSelectPanel.SelectButton("KeyboardControls"); break; }
        }


    }

    void HideMouseInputAsRequired()
    {
        // A game whose GameInfo entry has no mouseConfigButtonInfo gets MouseControls deactivated
        // and disabled. ToggleInputSelection separately checks
        // mouseInputGameObject.activeInHierarchy before stepping to mouse.
        GameInfo.Game theConfig = GameInfo.GetGameByID(gameID);

        // blank out the mouse if we arent supporting one
        if (theConfig.mouseConfigButtonInfo == null)
        {
            inputSelectPanel.SetActive("MouseControls", false);
            inputSelectPanel.SetEnable("MouseControls", false);
        }
    }

    /// <summary>
    /// gameID is static, so this sets the game for every ControlsMenu instance. It is read in
    /// Start, in LateUpdate and on each click, so it has to be set before the menu starts.
    /// </summary>
    public static void SetGame(int game_id)
    {
        gameID = game_id;
    }

    void ConstructControlsMenu()
    {
        // Rebuilds the widgets for the stored game, the selected player and the current device.
        // Every player or device change in OnButtonClick makes this same call.
        ControlsPanel.CreateInputWidgets(gameID, playerSelected, currentControlConfig);
    }

    void SetupNumberOfPlayersButtons(int players)
    {
        // turn off / on buttons related to player count

        bool sime_play = GameInfo.GetGameByID(gameID).simultaneousPlay;
        // With a gamepad, each supported player gets a button. For keyboard and mouse, players are
        // selectable only when the game supports simultaneous play; otherwise all four buttons are
        // hidden and disabled.
        if (currentControlConfig == Controls.ControlConfig.gamePadConfig)
        {
            DisplayPlayerButtons(players);
        }
        else
        {
            // for games that dont support simutaneous play we hide all of the player controls
            if (sime_play == false)
            {
                playerSelectPanel.SetActive("P1", false);
                playerSelectPanel.SetActive("P2", false);
                playerSelectPanel.SetActive("P3", false);
                playerSelectPanel.SetActive("P4", false);

                playerSelectPanel.SetEnable("P1", false);
                playerSelectPanel.SetEnable("P2", false);
                playerSelectPanel.SetEnable("P3", false);
                playerSelectPanel.SetEnable("P4", false);
            }
            else
            {
                DisplayPlayerButtons(players);
            }
        }
    }

    /// <summary>
    /// The mouse config shows only P1. Otherwise the first buttons up to the given count are shown
    /// and enabled and the rest are hidden; a count outside 1 to 4 leaves the buttons as they were.
    /// Example: 2 shows P1 and P2 and hides P3 and P4.
    /// </summary>
    void DisplayPlayerButtons(int number_ofsimultaneous_players)
    {
        if (currentControlConfig == Controls.ControlConfig.mouseConfig)
        {
            playerSelectPanel.SetActive("P1", true);
            playerSelectPanel.SetEnable("P1", true);
            playerSelectPanel.SetActive("P2", false);
            playerSelectPanel.SetEnable("P2", false);
            playerSelectPanel.SetActive("P3", false);
            playerSelectPanel.SetEnable("P3", false);
            playerSelectPanel.SetActive("P4", false);
            playerSelectPanel.SetEnable("P4", false);
        }
        else
        {
            switch (number_ofsimultaneous_players)
            {
                case 1:
                    {
                        playerSelectPanel.SetActive("P1", true);
                        playerSelectPanel.SetEnable("P1", true);
                        playerSelectPanel.SetActive("P2", false);
                        playerSelectPanel.SetEnable("P2", false);
                        playerSelectPanel.SetActive("P3", false);
                        playerSelectPanel.SetEnable("P3", false);
                        playerSelectPanel.SetActive("P4", false);
                        playerSelectPanel.SetEnable("P4", false);
                        break;
                    }
                case 2:
                    {
                        playerSelectPanel.SetActive("P1", true);
                        playerSelectPanel.SetEnable("P1", true);
                        playerSelectPanel.SetActive("P2", true);
                        playerSelectPanel.SetEnable("P2", true);
                        playerSelectPanel.SetActive("P3", false);
                        playerSelectPanel.SetEnable("P3", false);
                        playerSelectPanel.SetActive("P4", false);
                        playerSelectPanel.SetEnable("P4", false);
                        break;
                    }
                case 3:
                    {
                        playerSelectPanel.SetActive("P1", true);
                        playerSelectPanel.SetEnable("P1", true);
                        playerSelectPanel.SetActive("P2", true);
                        playerSelectPanel.SetEnable("P2", true);
                        playerSelectPanel.SetActive("P3", true);
                        playerSelectPanel.SetEnable("P3", true);
                        playerSelectPanel.SetActive("P4", false);
                        playerSelectPanel.SetEnable("P4", false);
                        break;
                    }
                case 4:
                    {
                        playerSelectPanel.SetActive("P1", true);
                        playerSelectPanel.SetEnable("P1", true);
                        playerSelectPanel.SetActive("P2", true);
                        playerSelectPanel.SetEnable("P2", true);
                        playerSelectPanel.SetActive("P3", true);
                        playerSelectPanel.SetEnable("P3", true);
                        playerSelectPanel.SetActive("P4", true);
                        playerSelectPanel.SetEnable("P4", true);
                        break;
                    }
            }
        }

        // check current selected player and ensure that its correct
        string player_name = "P1";
        // Reselects the button matching playerSelected after visibility has changed. An index
        // outside 0 to 3 keeps the P1 default.
        switch (playerSelected)
        {
            case 0: { player_name = "P1"; break; }
            case 1: { player_name = "P2"; break; }
            case 2: { player_name = "P3"; break; }
            case 3: { player_name = "P4"; break; }
        }

        playerSelectPanel.SelectButton(player_name);
    }



    void ResetControlsToDefault()
    {
        // recrate the UI with default settings 

        ControlsPanel.ResetInputsToDefault();

        
    }

    void StoreControls()
    {
        // Saves what the panel currently shows. Callers run it before changing playerSelected or
        // currentControlConfig and rebuilding the widgets, so edits are saved before the panel is
        // replaced.
        ControlsPanel.SaveControllerConfig();
    }

    void OnHighlight(ButtonPanel panel, string buttonName)
    {
        // Plays the accept sound whenever a player or misc button is highlighted. The panel and
        // buttonName arguments are not used.
        gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
    }

    void OnButtonClick(string buttonName, int id)
    {

        // Clicks are dropped while a popup is open or gameObject.IsAnimating() is true. This also
        // covers clicks that come from keyboard or pad actions routed through here.
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
            return;

        // Looked up on each click because the keyboard, gamepad and mouse cases recompute the
        // player buttons from it.
        int number_of_players = GameInfo.GetGameByID(gameID).supportedPlayers;
        
        switch (buttonName)
        {
            case "Back":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);

                    // Saves before playing the hide animation. menu_exiting lets Update destroy
                    // the menu once ControlsMenuHide finishes, while mainOptions.OnBack is told
                    // right away.
                    StoreControls();

                    GetComponent<Animator>().Play("ControlsMenuHide");
                    menu_exiting = true;

                    gd.mainOptions.OnBack();

                    break;
                }
            case "Default":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);

                    // Only ControlsPanel.ResetInputsToDefault is called. The selected player and
                    // device stay as they are.
                    ResetControlsToDefault();

                    break;
                }

            case "P1":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Radio);

                    // Order matters: the current widgets are saved before playerSelected changes
                    // and the panel is rebuilt for player 1. P2 to P4 follow the same steps with
                    // indexes 1 to 3.
                    StoreControls();

                    playerSelected = 0;
                    ControlsPanel.CreateInputWidgets(gameID, playerSelected, currentControlConfig);

                    // set it here in case it wasnt selected before
                    playerSelectPanel.SelectButton("P1");

                    break;
                }
            case "P2":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Radio);

                    StoreControls();
                    playerSelected = 1;
                    ControlsPanel.CreateInputWidgets(gameID, playerSelected, currentControlConfig);

                    // set it here in case it wasnt selected before
                    playerSelectPanel.SelectButton("P2");

                    break;
                }
            case "P3":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Radio);

                    StoreControls();
                    playerSelected = 2;
                    ControlsPanel.CreateInputWidgets(gameID, playerSelected, currentControlConfig);

                    // set it here in case it wasnt selected before
                    playerSelectPanel.SelectButton("P3");

                    break;
                }
            case "P4":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Radio);

                    StoreControls();
                    playerSelected = 3;
                    ControlsPanel.CreateInputWidgets(gameID, playerSelected, currentControlConfig);

                    // set it here in case it wasnt selected before
                    playerSelectPanel.SelectButton("P4");

                    break;
                }
            case "KeyboardControls":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);

                    // Saving comes before the device change. The player buttons are then
                    // recomputed, because keyboard hides them all for games without simultaneous
                    // play.
                    StoreControls();

                    currentControlConfig = Controls.ControlConfig.keyboardConfig;

                    ControlsPanel.CreateInputWidgets(gameID, playerSelected, currentControlConfig);
                    SetupNumberOfPlayersButtons(number_of_players);

                    inputSelectPanel.SelectButton("KeyboardControls");

                    break;
                }
            
            case "GamepadControls":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);

                    StoreControls();

                    currentControlConfig = Controls.ControlConfig.gamePadConfig;
                    ControlsPanel.CreateInputWidgets(gameID, playerSelected, currentControlConfig);
                    SetupNumberOfPlayersButtons(number_of_players);

                    inputSelectPanel.SelectButton("GamepadControls");

                    break;
                }

            case "MouseControls":
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);

                    StoreControls();

                    // Mouse forces player 1 because DisplayPlayerButtons shows only P1 for mouse.
                    // The widgets are rebuilt for index 0 before the player buttons are
                    // recomputed.
                    currentControlConfig = Controls.ControlConfig.mouseConfig;
                    playerSelected = 0;
                    ControlsPanel.CreateInputWidgets(gameID, playerSelected, currentControlConfig);
                    SetupNumberOfPlayersButtons(number_of_players);
                    playerSelectPanel.SelectButton("P1");

                    inputSelectPanel.SelectButton("MouseControls");

                    break;
                }

        }
    }

    void CheckDigitalInput()
    {
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
        {
            return;
        }

        UIAction action = UIControl.GetAction();

        // While a control is being remapped, this menu takes no action on the input.
        if (MappableEmulatorButton.remappingActive)
        {
            return;
        }

        // wait until the input used for remapping has been released
        if (!MappableEmulatorButton.remappingCleared && action != UIAction.None)
        {
            return;
        }

        // Reached only on a frame with UIAction.None once remapping has ended. From then on,
        // actions are handled again until the next remap clears the flag.
        MappableEmulatorButton.remappingCleared = true;

        // ControlsPanel gets each action first, and the switch below runs only for actions it
        // reports as unhandled.
        if (!ControlsPanel.HandleUIAction(action))
        {
            switch (action)
            {
                case UIAction.Back:
                    {
                        // Back is acted on only when gd.cabinetSelect is set.
                        if (gd.cabinetSelect != null)
                        {
                            OnButtonClick("Back", 0);
                        }

                        break;
                    }
                case UIAction.Defaults:
                    {
                        OnButtonClick("Default", 0);
                        break;
                    }
                case UIAction.Tab:
                    {
                        // Tab cycles players under the same rules that show the player buttons:
                        // keyboard or gamepad for simultaneous-play games, gamepad only otherwise.
                        // Mouse never cycles.
                        bool simutaneous_play = GameInfo.GetGameByID(gameID).simultaneousPlay;

                        if (simutaneous_play)
                        {
                            if (currentControlConfig == Controls.ControlConfig.keyboardConfig || currentControlConfig == Controls.ControlConfig.gamePadConfig)
                            {
                                gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                                IncrementPlayerSelected();

                            }
                        }
                        else
                        {
                            if (currentControlConfig == Controls.ControlConfig.gamePadConfig)
                            {
                                gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                                IncrementPlayerSelected();

                            }
                        }


                        break;
                    }
                case UIAction.Left:
                    {
                        ToggleInputSelection(action);
                        break;
                    }
                case UIAction.Right:
                    {
                        ToggleInputSelection(action);
                        break;
                    }
            }
        }
    }

    // function to change input selectiion based on what game controller is plugged in
    void ToggleInputSelection(UIAction action)
    {
        // Right steps gamepad to keyboard to mouse and back to gamepad, and Left steps the
        // reverse. When mouseInputGameObject is not active in the hierarchy, mouse is skipped and
        // the two remaining devices swap. Each step goes through OnButtonClick, so assignments are
        // saved before the switch.
        switch (currentControlConfig)
        {
            case Controls.ControlConfig.gamePadConfig:
                {
                    if (action == UIAction.Right)
                    {
                        OnButtonClick("KeyboardControls",0);
                    }
                    else if (action == UIAction.Left)
                    {
                        if(mouseInputGameObject.activeInHierarchy)
                        {
                            OnButtonClick("MouseControls", 0);
                        }
                        else
                        {
                            OnButtonClick("KeyboardControls", 0);
                        }
                    }
                    break;
                }                
            case Controls.ControlConfig.keyboardConfig:
                {
                    if (action == UIAction.Right)
                    {
                        if (mouseInputGameObject.activeInHierarchy)
                        {
                            OnButtonClick("MouseControls", 0);
                        }
                        else
                        {
                            OnButtonClick("GamepadControls", 0);
                        }
                    }
                    else if (action == UIAction.Left)
                    {
                        OnButtonClick("GamepadControls", 0);
                    }
                    break;
                }
            case Controls.ControlConfig.mouseConfig:
                {
                    if (action == UIAction.Right)
                    {
                        OnButtonClick("GamepadControls", 0);
                    }
                    else if (action == UIAction.Left)
                    {
                        OnButtonClick("KeyboardControls", 0);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Maps Left to the gamepad device and Right to keyboard through OnButtonClick. Returns true
    /// for those two actions and false for any other.
    /// </summary>
    public bool HandleUIAction(UIAction action)
    {
        switch (action)
        {
            case UIAction.Left:
                {
                    OnButtonClick("GamepadControls", 0);
                    return true;
                }
            case UIAction.Right:
                {
                    OnButtonClick("KeyboardControls", 0);
                    return true;
                }
        }

        return false;
    }

    // Some games can use multiple controllers to play, this function increments the 
    // setup which controller control panels we show
    void IncrementPlayerSelected()
    {
        // Wraps by the game's supportedPlayers. Example with 2 players: index 1 becomes 2 % 2 = 0,
        // and the "P1" click runs, saving and rebuilding like a real button press.
        int number_of_players = GameInfo.GetGameByID(gameID).supportedPlayers;

        playerSelected++;
        playerSelected = playerSelected % number_of_players;

        OnButtonClick("P" + (playerSelected + 1), 0);
    }


    void OnClick(string buttonName, int id)
    {
        if (ButtonPanel.isPopupActive)
            return;
    }

    public static void InitializeGameControls()
    {
    }
}
