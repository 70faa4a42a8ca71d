/*
 * Runs one player's on-screen keypad panel: it binds that player's per-game gamepad and keyboard
 * mappings to keypad buttons, moves a highlight through them, and slides the panel in and out
 * through an Animator. Start loads the mappings, the highlight key and the starting input
 * configuration. Each frame, Update lays out the optional start button once, then handles
 * highlight moves and clicks, counts down the input cooldown, runs the four-state show/hide
 * machine and switches configuration to whatever device was last used. Summons and dismissals come
 * from gamepad bits, Steam HUD bits, mouse clicks and emulator state flags, and
 * AnimationFinishedCallback completes each slide. Mouse releases are flagged in OnGUI and resolved
 * in LateUpdate, so that a click a child button reported through ChildHandledClick does not hide
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lanlevex5200KeyPadUI : MonoBehaviour
{
    private const float INTRO_SPEED = 0.25f;
    private const float IN_SCREEN_POS = 285f;
    /// <summary>
    /// Seconds that must pass after a highlight move or click before Update handles highlight input
    /// again; UpdateCooldown counts it down every frame and the gate is mCooldown &lt;= 0.
    /// </summary>
    private const float DEFAULT_INPUT_COOLDOWN_SEC = 0.25f;
    private PauseMenu pauseMenu;
    /// <summary>
    /// Auto-hide timeout in seconds, filled in by SetAutoHideTime. Any value of zero or below turns
    /// off the idle dismissal in CheckAutoDismissal.
    /// </summary>
    private float DURATION_WITH_NO_INPUT = 0f;
    /// <summary>
    /// Set to KeyPadIdleOffscreen in Start and changed afterwards only by SetState. Highlight input
    /// and mouse dismissal are handled only in KeyPadIdleOnScreeen.
    /// </summary>
    private CurrentState internalState;

    /// <summary>
    /// States cycle IdleOffscreen, then Intro on a summon, then IdleOnScreeen when the intro clip
    /// ends, then Outro on a dismissal, then IdleOffscreen when the reversed clip ends. Intro and
    /// Outro can also flip into each other midway.
    /// </summary>
    public enum CurrentState
    {
        KeyPadIdleOnScreeen,
        KeyPadIntro,
        KeypadOutro,
        KeyPadIdleOffscreen
    };

    /// <summary>
    /// Targets that mCurrentButton indexes. Element 0 is the start button; when the game has none,
    /// Update hides it and moves every later element into the position of the one before it.
    /// </summary>
    public GameObject[] mButtonIndex;
    /// <summary>
    /// Only the first numberOfActivateKeypads entries get mappings; Start deactivates the rest.
    /// </summary>
    public Lanlevex5200KeypadButton[] mKeypadButton;
    public Text mPlayerLabel;
    /// <summary>
    /// Index into mButtonIndex, kept between 0 and numberOfActivateKeypads inclusive by the
    /// increment and decrement wrap-around.
    /// </summary>
    private int mCurrentButton;
    private float mCooldown;
    private float durationWithoutInput;
    /// <summary>
    /// Defers the start-button layout to the first Update, after Start has loaded
    /// keyboard_mappings.
    /// </summary>
    private bool mCheckedStartButton;
    private bool mHasStart;
    public int playerID;
    /// <summary>
    /// In network play the local input is always read as slot 0; otherwise each panel reads its own
    /// playerID.
    /// </summary>
    private int inputID;
    /// <summary>
    /// Abstract gamepad button that clicks the highlighted entry. It stays 0 if no gamepad mapping
    /// supplies one.
    /// </summary>
    private uint highlightKeyAbstractID;
    private KeyCode mouseHighlightKey;
    private KeyCode keyboardHighlightKey;
    private int numberOfActivateKeypads;
    /// <summary>
    /// When true, gamepad direction bits can summon the panel in CheckGamepadForSummons.
    /// </summary>
    private bool dpadMappedToKeypad;
    /// <summary>
    /// Last seen values of emulator flags 131072 and 262144, used for edge detection.
    /// CheckAutoSummons updates them only while off screen and reacts to a false-to-true change;
    /// CheckAutoDismissal updates them only while on screen and reacts to a true-to-false change.
    /// </summary>
    private bool inPlayPlayer1 = false;
    private bool inPlayPlayer2 = false;
    /// <summary>
    /// checkResultForMouseClick is set by OnGUI on a left mouse release and childHandledClick by
    /// ChildHandledClick. LateUpdate compares the two to decide whether the click landed outside
    /// the buttons.
    /// </summary>
    private bool childHandledClick = false;
    private bool checkResultForMouseClick = false;
    private Controls.ControlConfig mCurrentConfig;

    private GameSpecificButtonMapping[] gamepad_mappings;
    private GameSpecificButtonMapping[] keyboard_mappings;

    /// <summary>
    /// Index of the first keypad-type mapping in each array, or -1 if there is none.
    /// ConfigureChildButtons reads numberOfActivateKeypads consecutive entries starting here.
    /// </summary>
    int startIndexGamepad = -1;
    int startIndexKeyboard = -1;
    int startIndexMouse = -1;
    private int mGameID;

    /// <summary>
    /// Game ID of the first KeypadLogic entry; lookups use game_id minus this value as the array
    /// index.
    /// </summary>
    private static int STARTING_5200_GAMEID = 134;

    /// <summary>
    /// One entry per game ID, from 134 through 149, in order and without gaps. The table must stay
    /// contiguous, because lookups find an entry by subtraction and never search for the ID.
    /// </summary>
    public static Lanlevex5200KeyPadLogic[] KeypadLogic = new Lanlevex5200KeyPadLogic[]
    {
        new Lanlevex5200KeyPadLogic(134, false, false, Lanlevex5200KeyPadLogic.MouseFunctionality.Joystick, Lanlevex5200KeyPadLogic.DpadFunctionality.AlwaysJoystick, false),
        new Lanlevex5200KeyPadLogic(135, false, false, Lanlevex5200KeyPadLogic.MouseFunctionality.Joystick, Lanlevex5200KeyPadLogic.DpadFunctionality.AlwaysJoystick, false),
        new Lanlevex5200KeyPadLogic(136, true, true, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, true),
        new Lanlevex5200KeyPadLogic(137, true, false, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, false),
        new Lanlevex5200KeyPadLogic(138, true, false, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, true),
        new Lanlevex5200KeyPadLogic(139, false, false, Lanlevex5200KeyPadLogic.MouseFunctionality.Joystick, Lanlevex5200KeyPadLogic.DpadFunctionality.AlwaysJoystick, false),
        new Lanlevex5200KeyPadLogic(140, true, true, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.AlwaysKeypad, true),
        new Lanlevex5200KeyPadLogic(141, false, false, Lanlevex5200KeyPadLogic.MouseFunctionality.JoystickStar, Lanlevex5200KeyPadLogic.DpadFunctionality.AlwaysJoystick, true),
        new Lanlevex5200KeyPadLogic(142, true, true, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, true),
        new Lanlevex5200KeyPadLogic(143, true, true, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, true),
        new Lanlevex5200KeyPadLogic(144, true, true, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, true),
        new Lanlevex5200KeyPadLogic(145, true, true, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, false),
        new Lanlevex5200KeyPadLogic(146, true, true, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, true),
        new Lanlevex5200KeyPadLogic(147, true, false, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, true),
        new Lanlevex5200KeyPadLogic(148, false, false, Lanlevex5200KeyPadLogic.MouseFunctionality.JoystickStar, Lanlevex5200KeyPadLogic.DpadFunctionality.AlwaysJoystick, false),
        new Lanlevex5200KeyPadLogic(149, true, true, Lanlevex5200KeyPadLogic.MouseFunctionality.Keypad, Lanlevex5200KeyPadLogic.DpadFunctionality.UserSetting, true)
    };

    /// <summary>
    /// True only while the panel is fully on screen; during both slides and while hidden it is
    /// false.
    /// </summary>
    public bool IsInteractable()
    {
        bool interactable = false;
        if (internalState == CurrentState.KeyPadIdleOnScreeen)
        {
            interactable = true;
        }
        else
        {
            interactable = false;
        }
        return interactable;
    }

    /// <summary>
    /// Maps a game ID onto the table by offset: for example 140 gives index 6. IDs below 134 or
    /// above 149 return null instead of throwing.
    /// </summary>
    public static Lanlevex5200KeyPadLogic GetKeyPadLogic(int game_id)
    {
        Lanlevex5200KeyPadLogic kpl = null;
        int index = game_id - STARTING_5200_GAMEID;

        if (index < 0 || index > KeypadLogic.Length - 1)
        {
            return kpl;
        }

        kpl = KeypadLogic[index];

        return kpl;
    }

    /// <summary>
    /// Out-of-range game IDs return false. Otherwise the result is true only when the entry's
    /// dpadInGame is AlwaysJoystick, so UserSetting and AlwaysKeypad both give false.
    /// </summary>
    public static bool DpadFunctionalityInGameJoystick(int game_id)
    {
        int index = game_id - STARTING_5200_GAMEID;
        if (index < 0 || index > KeypadLogic.Length - 1)
        {
            return false;
        }
        if (KeypadLogic[index].dpadInGame == Lanlevex5200KeyPadLogic.DpadFunctionality.AlwaysJoystick)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void Start()
    {
        mCurrentButton = 0;
        mCooldown = DEFAULT_INPUT_COOLDOWN_SEC;
        mCheckedStartButton = false;
        mGameID = GameControl.selectedGameId;

        internalState = CurrentState.KeyPadIdleOffscreen;

        // In network play the mappings are also read from slot 0, which matches the inputID used
        // for polling.
        inputID = (GameControl.networkPlay) ? 0 : playerID;
        PlayerGameButtonMapping player_button_mapping = ButtonMappingManager.GetPlayerButtonMappings(inputID);

        //Determine the start indexes
        GameButtonMapping temp_button_mapping = player_button_mapping.gameButtonMapping[mGameID];
        // If this game has no mapping entry, both arrays stay null. IsValidConfig then rejects
        // both configurations and mCurrentConfig falls back to keyboard without any button being
        // configured.
        if (temp_button_mapping != null)
        {
            this.gamepad_mappings = temp_button_mapping.gamepadButtonMappings;
            this.keyboard_mappings = temp_button_mapping.keyboardButtonMappings;

        }

        if (this.gamepad_mappings != null)
        {
            int length = this.gamepad_mappings.Length;
            int keypads = 0;
            // The dpad starts out mapped to the keypad. Any analog joystick mapping clears that,
            // but the LANLEVEX_5200_DPAD_KEYPAD movement type sets it again. Because this is
            // last-writer-wins within the loop, mapping order matters.
            dpadMappedToKeypad = true;
            // Keypad mappings are counted wherever they appear, but the loop below reads keypads
            // entries in a row from the first one. Keypad mappings therefore have to sit together
            // in the array.
            for (int i = 0; i < length; ++i)
            {
                if(gamepad_mappings[i].inputType == InputType.InputType_Arcade_Analog_Joystick)
                {
                    dpadMappedToKeypad = false;
                }
                if (this.gamepad_mappings[i].inputType == InputType.InputType_Lanlevex_5200_Keypad)
                {
                    ++keypads;
                    if (startIndexGamepad == -1)
                    {
                        startIndexGamepad = i;
                    }
                }
                if (this.gamepad_mappings[i].inputType == InputType.InputType_Lanlevex_5200_Highlight_Key)
                {
                    // A highlight mapping whose remapped ID is 0x80000000 is skipped; among the
                    // rest, the last one in the array wins.
                    if (this.gamepad_mappings[i].playerRemappedAbstractButtonID != 0x80000000u)
                    {
                        highlightKeyAbstractID = this.gamepad_mappings[i].playerRemappedAbstractButtonID;
                    }
                }
                if (gamepad_mappings[i].analogMovementType == AnalogMovementFunctionality.LANLEVEX_5200_DPAD_KEYPAD)
                {
                    dpadMappedToKeypad = true;
                }
            }

            numberOfActivateKeypads = keypads;
            // Requires keypads to be no larger than mKeypadButton.Length, because the next loop
            // indexes mKeypadButton up to keypads minus 1.
            for (int i = keypads; i < mKeypadButton.Length; ++i)
            {
                mKeypadButton[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < keypads; ++i)
            {
                int index = startIndexGamepad + i;
                mKeypadButton[i].GetComponent<Lanlevex5200KeypadButton>().Configure(gamepad_mappings[index], inputID, Controls.ControlConfig.gamePadConfig, this.mGameID, this.playerID);
            }
        }

        if (this.keyboard_mappings != null)
        {
            int length = this.keyboard_mappings.Length;
            // Records the first keyboard keypad index and the keyboard highlight key. The key
            // comes from the player's remap when one exists, otherwise from the default, and the
            // last highlight mapping wins.
            for (int i = 0; i < length; ++i)
            {
                if (this.keyboard_mappings[i].inputType == InputType.InputType_Lanlevex_5200_Keypad)
                {
                    if (startIndexKeyboard == -1)
                    {
                        startIndexKeyboard = i;
                    }
                }
                if (this.keyboard_mappings[i].inputType == InputType.InputType_Lanlevex_5200_Highlight_Key)
                {
                    if (keyboard_mappings[i].playerRemappedControls == true)
                    {
                        this.keyboardHighlightKey = this.keyboard_mappings[i].playerRemappedKeyID;
                    }
                    else
                    {
                        this.keyboardHighlightKey = this.keyboard_mappings[i].defaultKeyboardKeyID;
                    }
                }
            }
        }

        // Starts with whatever input type the game reports as active if its mappings loaded;
        // otherwise keyboard. SwitchConfig then binds the child buttons and highlights slot 0.
        Controls.ControlConfig new_config = GameControl.control.GetActiveInputType();
        if (IsValidConfig(new_config))
        {
            mCurrentConfig = new_config;

        }
        else
        {
            mCurrentConfig = Controls.ControlConfig.keyboardConfig;
        }
        SwitchConfig(mCurrentConfig);
        
        // The Animator stays disabled while the panel is hidden; SetState turns it back on when
        // entering KeyPadIntro.
        Animator a = this.gameObject.GetComponent<Animator>();
        if (a != null)
        {
            a.enabled = false;
        }

        SetAutoHideTime();
        // Update uses pauseMenu every frame, so the scene must contain an object named PauseMenu
        // with a PauseMenu component.
        GameObject go = GameObject.Find("PauseMenu");
        pauseMenu = go.GetComponent<PauseMenu>();
    }

    /// <summary>
    /// Rebinds every active keypad button to the mapping array of mCurrentConfig, using that
    /// array's start index, and then redraws the highlight. The start button's key text is cleared.
    /// In keyboard mode it is rebound to the keyboard keypad mapping with emulator button ID 1024.
    /// </summary>
    private void ConfigureChildButtons()
    {
        Lanlevex5200KeypadButton b = mButtonIndex[0].GetComponent<Lanlevex5200KeypadButton>();
        if (mHasStart)
        {
            b.mCurrentConfig = this.mCurrentConfig;
            b.mKeyIDText.text = string.Empty;
        }

        GameSpecificButtonMapping[] mappings;
        int startIndex = 0;

        switch (mCurrentConfig)
        {
            case Controls.ControlConfig.gamePadConfig:
                mappings = this.gamepad_mappings;
                startIndex = this.startIndexGamepad;
                break;
            case Controls.ControlConfig.keyboardConfig:
                mappings = this.keyboard_mappings;
                startIndex = this.startIndexKeyboard;
                if (mHasStart)
                {
                    for (int i = 0; i < this.keyboard_mappings.Length; ++i)
                    {
                        GameSpecificButtonMapping element = keyboard_mappings[i];

                        if(element.inputType == InputType.InputType_Lanlevex_5200_Keypad && element.emulatorButtonID == 1024)
                        {
                            b.Configure(element, inputID, mCurrentConfig, mGameID, playerID);
                        }
                    }
                }
                break;
            // Any other configuration, mouse included, uses the gamepad mappings with startIndex
            // left at 0.
            default:
                mappings = this.gamepad_mappings;
                break;
        }

        for (int i = 0; i < this.numberOfActivateKeypads; ++i)
        {
            int index = startIndex + i;
            mKeypadButton[i].GetComponent<Lanlevex5200KeypadButton>().Configure(mappings[index], inputID, this.mCurrentConfig, this.mGameID, this.playerID);
        }

        HighlightCurrentSelection();
    }

    private void Update()
    {
        // In network play only the panel whose playerID + 1 equals the local player number runs;
        // for example, playerID 0 runs when GetPlayerNumber returns 1.
        if (GameControl.networkPlay)
        {
            int player = Matchmaking.GetPlayerNumber();
            if (playerID + 1 != player)
            {
                return;
            }
        }

        // Runs once. A start button exists only if a keyboard keypad mapping has emulator button
        // ID 1024; that mapping gets the localized START label.
        if (!mCheckedStartButton)
        {
            mCheckedStartButton = true;
            for (int i = 0; i < keyboard_mappings.Length; ++i)
            {
                GameSpecificButtonMapping map = keyboard_mappings[i];
                if (map.emulatorButtonID == 1024 &&
                    map.inputType == InputType.InputType_Lanlevex_5200_Keypad)
                {
                    mButtonIndex[0].GetComponent<Lanlevex5200KeypadButton>().
                        ManualConfigureButton(1024, inputID, FOCAL_Lanlevex.Loc("START"),
                        mCurrentConfig, mGameID, playerID);
                    mHasStart = true;
                    break;
                }
            }

            if (!mHasStart)
            {
                mButtonIndex[0].gameObject.SetActive(false);
                mCurrentButton = 1;
                for (int i = mButtonIndex.Length - 1; i > 0; --i)
                {
                    mButtonIndex[i].transform.position = mButtonIndex[i - 1].transform.position;
                }
            }
            // Setting the index to the last slot and incrementing wraps it to 0. The selection
            // therefore begins on the first button that is active and fully opaque, which is slot
            // 1 when the start button is hidden.
            mCurrentButton = numberOfActivateKeypads;
            IncrementKeypadSelection();
            HighlightCurrentSelection();
        }

        // Highlight input is handled only with the pause menu hidden, the cooldown elapsed and the
        // panel fully on screen.
        if (!pauseMenu.IsVisible() && mCooldown <= 0f && internalState == CurrentState.KeyPadIdleOnScreeen)
        {
            HighlightUpDownLogic();
            HiglightButtonAction();
        }

        // These run every frame, even while hidden, so the state machine can notice summons and
        // the device switch stays current.
        UpdateCooldown();
        UpdateInternalState();
        UpdateKeyboardVsGamepad();

        UpdateOpacity();
    }

    /// <summary>
    /// Reads an emulator bit mask and draws a keypad button at half alpha when its ButtonID bit is
    /// set, otherwise at full alpha. The selection loops skip anything below 0.75 alpha, so masked
    /// buttons cannot be highlighted.
    /// </summary>
    void UpdateOpacity()
    {
        int masked_buttons = FOCAL_Lanlevex.FOCAL_Lanlevex5200KeypadMask();

        for (int i = 0; i < mKeypadButton.Length; ++i)
        {
            float opacity = (masked_buttons & mKeypadButton[i].ButtonID()) == 0 ? 1f : 0.5f;
            Image img = mKeypadButton[i].mBackgroundTexture.gameObject.GetComponent<Image>();
            Color color = img.color;
            color.a = opacity;
            img.color = color;

            img = mKeypadButton[i].mGamepadAssignedButtonTexture.gameObject.GetComponent<Image>();
            color = img.color;
            color.a = opacity;
            img.color = color;

            color = mKeypadButton[i].mKeyIDText.color;
            color.a = opacity;
            mKeypadButton[i].mKeyIDText.color = color;

            color = mKeypadButton[i].mButtonLabel.color;
            color.a = opacity;
            mKeypadButton[i].mButtonLabel.color = color;

            color = mKeypadButton[i].mPrimaryLabel.color;
            color.a = opacity;
            mKeypadButton[i].mPrimaryLabel.color = color;

            color = mKeypadButton[i].mSecondaryLabel.color;
            color.a = opacity;
            mKeypadButton[i].mSecondaryLabel.color = color;

        }
    }

    void UpdateKeyboardVsGamepad()
    {
        // The first matching arcade-button or keypad mapping that is pressed decides the device.
        // Gamepad is checked before keyboard, so when both are pressed in the same frame the
        // gamepad wins.
        if (!pauseMenu.IsVisible())//Don't check input when in the menu
        {
            uint inputs = Controls.GetAbstractButtonPressed(inputID);//Gamepad


            for (int i = 0; i < gamepad_mappings.Length; ++i)
            {
                GameSpecificButtonMapping map = gamepad_mappings[i];
                uint abstract_id = map.playerRemappedControls ? map.playerRemappedAbstractButtonID : map.defaultAbstractButtonID;
                switch (map.inputType)
                {
                    case InputType.InputType_Arcade_Button:
                    case InputType.InputType_Lanlevex_5200_Keypad:
                        if ((abstract_id & inputs) != 0)
                        {
                            DetermineConfigChange(Controls.ControlConfig.gamePadConfig);
                            FOCAL_Lanlevex.NotUsingSteamControl(inputID);
                            return;
                        }
                        break;
                }
            }

            for (int i = 0; i < keyboard_mappings.Length; ++i)
            {
                GameSpecificButtonMapping map = keyboard_mappings[i];
                switch (map.inputType)
                {
                    case InputType.InputType_Arcade_Button:
                    case InputType.InputType_Lanlevex_5200_Keypad:
                        KeyCode kc = map.playerRemappedControls ? map.playerRemappedKeyID : map.defaultKeyboardKeyID;
                        if (ButtonMappingManager.GetKey(kc))
                        {
                            DetermineConfigChange(Controls.ControlConfig.keyboardConfig);
                            FOCAL_Lanlevex.NotUsingSteamControl(inputID);
                            return;
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The Steam HUD word packs five bits per player. For inputID 1 it is shifted right by 5 and
    /// masked with 0x1F, which leaves bits 5 through 9 as values 1 to 16.
    /// </summary>
    int GetSteamHudControls()
    {
        int steam_hud_controls = FOCAL_Lanlevex.FOCAL_SteamGetLanlevex5200HudControls();

        steam_hud_controls >>= (inputID * 5);
        steam_hud_controls &= 0x1F;

        return steam_hud_controls;
    }

    void HighlightUpDownLogic()
    {
        bool up = false;
        bool down = false;

        uint inputs = Controls.GetAbstractButtonPressed(inputID);

        // Movement is recognised only when the pressed value equals 1 or 2 exactly; any
        // combination of bits moves nothing.
        switch (inputs)
        {
            case 1:
                up = true;
                break;
            case 2:
                down = true;
                break;
        }

        int steam_hud_controls = GetSteamHudControls();

        const int STEAM_CONTROLLER_MOVE_UP_MASK = 2;
        const int STEAM_CONTROLLER_MOVE_DOWN_MASK = 4;

        if ((steam_hud_controls & STEAM_CONTROLLER_MOVE_UP_MASK) != 0)
        {
            up = true;
        }
        if ((steam_hud_controls & STEAM_CONTROLLER_MOVE_DOWN_MASK) != 0)
        {
            down = true;
        }

        // If both directions are set in one frame, the highlight moves up and then back down. Each
        // move resets the cooldown, so at most one step happens every 0.25 seconds.
        if (up)
        {
            MoveHighlightUp();
            if (up)
            {
                DetermineConfigChange(Controls.ControlConfig.gamePadConfig);
            }
        }

        if (down)
        {
            MoveHighlightDown();
            if (down)
            {
                DetermineConfigChange(Controls.ControlConfig.gamePadConfig);
            }
        }
    }

    /// <summary>
    /// Returns the key of the last keyboard mapping whose emulator button ID matches. With no match
    /// it returns fallback, but fallback becomes 0 if any mapping already uses that key. For
    /// example, if Space is bound to another mapping and nothing matches, the result is 0.
    /// </summary>
    KeyCode GetKeyIDForEmulatorButton(int emulator_button_id, KeyCode fallback = 0)
    {
        KeyCode key = (KeyCode)0;

        if (keyboard_mappings != null)
        {
            for (int i = 0; i < keyboard_mappings.Length; ++i)
            {
                KeyCode temp_key = keyboard_mappings[i].playerRemappedControls ? keyboard_mappings[i].playerRemappedKeyID : keyboard_mappings[i].defaultKeyboardKeyID;
                if (keyboard_mappings[i].emulatorButtonID == emulator_button_id)
                {
                    key = temp_key;
                }
                if (temp_key == fallback)
                {
                    fallback = (KeyCode)0;
                }
            }
        }

        if (key == 0)
        {
            key = fallback;
        }

        return key;
    }

    /// <summary>
    /// Reconfigures only when the device actually changes, so calling this every frame costs
    /// nothing.
    /// </summary>
    void DetermineConfigChange(Controls.ControlConfig input_type)
    {
        if (input_type != mCurrentConfig)
        {

            SwitchConfig(input_type);
        }
    }

    /// <summary>
    /// An invalid config is ignored and mCurrentConfig keeps its old value.
    /// </summary>
    void SwitchConfig(Controls.ControlConfig new_config)
    {
        if (IsValidConfig(new_config))
        {
            mCurrentConfig = new_config;
            ConfigureChildButtons();
        }
    }

    /// <summary>
    /// Only gamepad and keyboard can be valid, and only when their mapping array loaded; every
    /// other value returns false.
    /// </summary>
    bool IsValidConfig(Controls.ControlConfig config)
    {
        bool valid = false;
        switch (config)
        {
            case Controls.ControlConfig.gamePadConfig:
                if (gamepad_mappings != null)
                {
                    valid = true;
                }
                break;
            case Controls.ControlConfig.keyboardConfig:
                if (keyboard_mappings != null)
                {
                    valid = true;
                }
                break;
        }
        return valid;
    }

    void HiglightButtonAction()
    {
        //Input from Gamepad / Keyboard
        uint button_pressed = Controls.GetAbstractButtonPressed(inputID); //Gamepad
        int steam_hud_controls = GetSteamHudControls();
        const int STEAM_CONTROLLER_CLICK_MASK = 1;
        if ((steam_hud_controls & STEAM_CONTROLLER_CLICK_MASK) != 0)
        {
            button_pressed = highlightKeyAbstractID;
        }

        // Because the value must be above 0, an unset highlight ID of 0 never triggers a click
        // here. When no gamepad button is held, each active button polls the keyboard instead.
        if (button_pressed > 0)
        {
            if (button_pressed == highlightKeyAbstractID)
            {
                ClickCurrentSelection();
                DetermineConfigChange(Controls.ControlConfig.gamePadConfig);
            }
            else
            {
                for (int i = 0; i < this.numberOfActivateKeypads; ++i)
                {
                    bool hit = mKeypadButton[i].GetComponent<Lanlevex5200KeypadButton>().HandleInput(button_pressed, inputID);
                    if (hit)
                    {

                        DetermineConfigChange(Controls.ControlConfig.gamePadConfig);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < this.numberOfActivateKeypads; ++i)
            {
                bool hit = mKeypadButton[i].GetComponent<Lanlevex5200KeypadButton>().PollForKeyboardInput();
                if (hit)
                {

                    DetermineConfigChange(Controls.ControlConfig.keyboardConfig);
                    FOCAL_Lanlevex.NotUsingSteamControl(inputID);
                }
            }
        }
    }

    void MoveHighlightUp()
    {
        UnhighlightCurrentSelection();
        DecrementSelection();
        HighlightCurrentSelection();
        ResetInputCooldown();
    }

    void MoveHighlightDown()
    {
        UnhighlightCurrentSelection();
        IncrementKeypadSelection();
        HighlightCurrentSelection();
        ResetInputCooldown();
    }


    /// <summary>
    /// Steps forward and wraps from numberOfActivateKeypads to 0, skipping slots that are inactive
    /// or below 0.75 alpha. At least one slot must pass both checks, otherwise the loop never ends.
    /// </summary>
    void IncrementKeypadSelection()
    {
        float opacity = .75f;
        do
        {
            mCurrentButton++;
            if (mCurrentButton > numberOfActivateKeypads)
            {
                mCurrentButton = 0;
            }
            opacity = mButtonIndex[mCurrentButton].GetComponent<Lanlevex5200KeypadButton>().mBackgroundTexture.gameObject.GetComponent<Image>().color.a;
        } while (mButtonIndex[mCurrentButton].activeSelf == false || opacity < 0.75f);
    }

    /// <summary>
    /// Mirror of IncrementKeypadSelection: it wraps from below 0 to numberOfActivateKeypads and has
    /// the same skip rules and the same need for an eligible slot.
    /// </summary>
    void DecrementSelection()
    {
        float opacity = .75f;
        do
        {
            mCurrentButton--;
            if (mCurrentButton < 0)
            {
                mCurrentButton = numberOfActivateKeypads;
            }
            opacity = mButtonIndex[mCurrentButton].GetComponent<Lanlevex5200KeypadButton>().mBackgroundTexture.gameObject.GetComponent<Image>().color.a;
        } while (mButtonIndex[mCurrentButton].activeSelf == false || opacity < 0.75f);
    }

    void UnhighlightCurrentSelection()
    {
        Lanlevex5200KeypadButton button = mButtonIndex[mCurrentButton].GetComponent<Lanlevex5200KeypadButton>();
        if (button != null)
        {
            KeyCode kc = GetKeyCodeForKBMHighlight();
            button.ShowHighlight(false, highlightKeyAbstractID, kc);
        }
    }

    /// <summary>
    /// Keyboard mode returns the keyboard highlight key, mouse mode returns mouseHighlightKey, and
    /// gamepad mode returns 0.
    /// </summary>
    KeyCode GetKeyCodeForKBMHighlight()
    {
        KeyCode kc = (KeyCode)0;
        if (mCurrentConfig == Controls.ControlConfig.mouseConfig)
        {
            kc = mouseHighlightKey;
        }
        if (mCurrentConfig == Controls.ControlConfig.keyboardConfig)
        {
            kc = keyboardHighlightKey;
        }
        return kc;
    }

    void ClickCurrentSelection()
    {
        Lanlevex5200KeypadButton button = mButtonIndex[mCurrentButton].GetComponent<Lanlevex5200KeypadButton>();
        if (button != null)
        {
            button.FauxOnClick();
        }
        ResetInputCooldown();
    }

    void HighlightCurrentSelection()
    {
        Lanlevex5200KeypadButton button = mButtonIndex[mCurrentButton].GetComponent<Lanlevex5200KeypadButton>();
        if (button != null)
        {
            KeyCode kc = GetKeyCodeForKBMHighlight();
            // The primary text is hidden only in keyboard mode.
            bool textVisiblePrimary = !(mCurrentConfig == Controls.ControlConfig.keyboardConfig);
            button.ShowHighlight(textVisiblePrimary, highlightKeyAbstractID, kc);
        }
    }

    void ResetInputCooldown()
    {
        mCooldown = DEFAULT_INPUT_COOLDOWN_SEC;
        durationWithoutInput = 0f;
    }

    void UpdateCooldown()
    {
        mCooldown -= Time.deltaTime;
    }

    void UpdateInternalState()
    {
        // Both hidden states and the outro listen for summons, so a summon during the outro
        // reverses it into the intro. The intro and the on-screen state listen for dismissal.
        switch (internalState)
        {
            case CurrentState.KeyPadIdleOffscreen:
                CheckForSummons();
                break;
            case CurrentState.KeyPadIntro:
                CheckForDismissal();
                break;
            case CurrentState.KeypadOutro:
                CheckForSummons();
                break;
            case CurrentState.KeyPadIdleOnScreeen:
                CheckForDismissal();
                break;
        }
    }

    void CheckForSummons()
    {
        // While Steam controls are active for this input the panel is never summoned;
        // CheckForDismissal also forces an outro in that case.
        if (FOCAL_Lanlevex.IsUsingSteamControl(inputID))
        {
            return;
        }

        bool valid = CheckValidStateForSummons();

        bool gamepad_summon = false;
        bool steam_summon = false;
        bool mouse_summon = false;
        bool auto_summon = false;

        // The gamepad, mouse, Steam and automatic triggers all count only when
        // CheckValidStateForSummons passes.
        if (valid)
        {
            gamepad_summon = CheckGamepadForSummons();
            mouse_summon = CheckMouseForSummons();
            steam_summon = CheckSteamForSummons();
        }

        auto_summon = CheckAutoSummons() && valid;

        if (gamepad_summon || steam_summon || mouse_summon || auto_summon)
        {
            SetState(CurrentState.KeyPadIntro);

            // The trigger chooses the configuration. A gamepad summon wins over a mouse summon,
            // which selects keyboard. Steam and automatic summons rebind with the current
            // configuration.
            if (gamepad_summon)
            {
                SwitchConfig(Controls.ControlConfig.gamePadConfig);
            }
            else if (mouse_summon)
            {
                SwitchConfig(Controls.ControlConfig.keyboardConfig);
            }
            else
            {
                SwitchConfig(mCurrentConfig); //For Steam Hud
            }
        }
    }

    void CheckForDismissal()
    {
        bool gamepad_dismissal = CheckGamepadForDismissal();
        bool steam_dismissal = CheckSteamForDismissal();
        bool auto_dismiss = CheckAutoDismissal();

        if (gamepad_dismissal || steam_dismissal || auto_dismiss || FOCAL_Lanlevex.IsUsingSteamControl(inputID))
        {
            SetState(CurrentState.KeypadOutro);
        }
    }

    /// <summary>
    /// OnGUI runs after LateUpdate in Unity's frame order, so a release flagged in OnGUI is
    /// resolved in the next frame's LateUpdate. By then, a child button that took the click has
    /// called ChildHandledClick.
    /// </summary>
    private void LateUpdate()
    {
        CheckMouseForDismissal();
    }

    bool CheckGamepadForDismissal()
    {
        uint button_pressed = Controls.GetAbstractButtonPressed(inputID);
        bool dismiss = false;
        bool settingsVisible = FOCAL_Lanlevex.GetEmulatorState(1);
        uint input_master_mask = 0;
        // Player 0 tests bit 4 and player 1 tests bit 8; any other playerID gives mask 0 and never
        // dismisses.
        if (playerID == 0)
        {
            input_master_mask = 4;
        }
        if (playerID == 1)
        {
            input_master_mask = 8;
        }
        uint results = button_pressed & input_master_mask;
        if (results > 0)
        {
            dismiss = true;
        }

        // Player 0's panel is not dismissed by this button while emulator state 1 is set.
        if (settingsVisible && playerID == 0)
        {
            dismiss = false;
        }

        return dismiss;
    }

    bool CheckSteamForDismissal()
    {
        int steam_hud_controls = GetSteamHudControls();
        int input_master_mask = 0;
        // Player 0 dismisses on Steam bit 8 and player 1 on bit 16, the reverse of the summon bits
        // in CheckSteamForSummons.
        if (playerID == 0)
        {
            input_master_mask |= 8;
        }
        if (playerID == 1)
        {
            input_master_mask |= 16;
        }
        bool dismiss = !((steam_hud_controls & input_master_mask) == 0);
        bool settingsVisible = FOCAL_Lanlevex.GetEmulatorState(1);

        if (settingsVisible && playerID == 0)
        {
            dismiss = false;
        }
        return dismiss;
    }

    void CheckMouseForDismissal()
    {
        // While hidden or sliding out, a pending click is discarded so it cannot act after the
        // next intro.
        switch (internalState)
        {
            case CurrentState.KeypadOutro:
            case CurrentState.KeyPadIdleOffscreen:
                checkResultForMouseClick = false;
                return;
        }

        if (!pauseMenu.IsVisible())
        {
            bool settingsVisible = FOCAL_Lanlevex.GetEmulatorState(1);
            if (playerID != 0 || !settingsVisible)
            {
                // A left release that no child claimed dismisses the panel. Player 0 is exempt
                // while emulator state 1 is set.
                if (checkResultForMouseClick)
                {
                    Debug.LogWarning("CHECKING  CheckResultsForMouseButtonDown");
                    if (!childHandledClick)
                    {
                        childHandledClick = false;
                        SetState(CurrentState.KeypadOutro);
                    }
                }
            }
        }
        // The child flag is cleared after every check, so a handled click protects only the
        // release it belongs to.
        if (checkResultForMouseClick)
        {
            childHandledClick = false;
        }
        checkResultForMouseClick = false;
    }

    bool CheckAutoDismissal()
    {
        bool player1 = FOCAL_Lanlevex.GetEmulatorState(131072);
        bool player2 = FOCAL_Lanlevex.GetEmulatorState(262144);
        bool settingsVisible = FOCAL_Lanlevex.GetEmulatorState(1);
        bool dismiss = false;

        // With a 5-second timeout, dismissal begins on the first call where durationWithoutInput,
        // which grows by Time.deltaTime per call, goes past 5.
        if (DURATION_WITH_NO_INPUT > 0f && durationWithoutInput > DURATION_WITH_NO_INPUT)
        {
            dismiss = true;
        }

        if(!player1 && player1 != inPlayPlayer1 && playerID == 0)
        {
            dismiss = true;
        }

        if (!player2 && player2 != inPlayPlayer2 && playerID == 1)
        {
            dismiss = true;
        }
        // While emulator state 1 is set, this overrides the earlier checks: player 1's panel is
        // always dismissed and player 0's never is. A fading pause menu then forces dismissal for
        // both.
        if (settingsVisible)
        {
            dismiss = playerID != 0;
        }

        if (pauseMenu.IsFading())
        {
            dismiss = true;
        }

        // Only the on-screen state can return true or update the snapshots. During the intro the
        // timer keeps growing, so an idle timeout can fire as soon as the panel settles.
        if (internalState == CurrentState.KeyPadIdleOnScreeen)
        {
            inPlayPlayer1 = player1;
            inPlayPlayer2 = player2;
            if (dismiss)
            {
                return true;
            }
        }

        durationWithoutInput += Time.deltaTime;

        return false;
    }

    bool CheckValidStateForSummons()
    {
        bool valid = false;
        int temp_game_id = GameControl.selectedGameId;
        int index = temp_game_id - STARTING_5200_GAMEID;
        // The index is not range-checked here, so the selected game ID must lie between 134 and
        // 149.
        Lanlevex5200KeyPadLogic kpl = KeypadLogic[index];
        bool settingsVisible = FOCAL_Lanlevex.GetEmulatorState(1);

        // Without emulator state 1, a player may summon only if that game's entry allows it and
        // the player's in-play flag is set. With state 1 set, only player 0 may summon. A fading
        // pause menu blocks every summon.
        if (!settingsVisible)
        {
            bool player1 = FOCAL_Lanlevex.GetEmulatorState(131072);
            bool player2 = FOCAL_Lanlevex.GetEmulatorState(262144);

            if (kpl.p1_InGameSummon && playerID == 0 && player1)
            {
                valid = true;
            }
            GameInfo.Game game = GameInfo.GetGameByID(temp_game_id);
            if (kpl.p2_InGameSummon && playerID == 1 && player2)
            {
                valid = true;
            }
        }
        else
        {
            if (playerID == 0)
            {
                valid = true;
            }
        }

        if (pauseMenu.IsFading())
        {
            valid = false;
        }

        return valid;
    }

    bool CheckGamepadForSummons()
    {
        bool success = false;
        uint button_pressed = Controls.GetAbstractButtonPressed(inputID);
        // An exact match with the highlight button summons the panel. When the dpad is mapped to
        // the keypad, any bit in 11 for player 0 or in 7 for player 1 also summons it.
        if (button_pressed == highlightKeyAbstractID)
        {
            success = true;
        }

        if (dpadMappedToKeypad && !pauseMenu.IsVisible())
        {
            uint input_master_mask = 0;
            if (playerID == 0)
            {
                input_master_mask = 11;
            }
            if (playerID == 1)
            {
                input_master_mask = 7;
            }
            uint results = button_pressed & input_master_mask;
            if (results > 0)
            {
                success = true;
            }
        }
        return success;
    }

    bool CheckMouseForSummons()
    {
        bool success = false;
        bool wantMouse = false;

        if (playerID == 0)
        {
            bool player1 = FOCAL_Lanlevex.GetEmulatorState(131072);
            if (player1)
            {
                wantMouse = true;
            }
        }
        else
        {
            bool player2 = FOCAL_Lanlevex.GetEmulatorState(262144);
            if (player2)
            {
                wantMouse = true;
            }
        }

        if (pauseMenu.IsVisible() || pauseMenu.IsFading())
        {
            wantMouse = false;
        }

        // Summons while the left mouse button is held, provided the player's in-play flag is set
        // and the pause menu is neither shown nor fading. It never reports a summon while the
        // panel is already on screen.
        if (wantMouse && ButtonMappingManager.GetKey(KeyCode.Mouse0))
        {
            success = true;
        }

        bool valid = success && (internalState != CurrentState.KeyPadIdleOnScreeen);
        return valid;
    }

    bool CheckSteamForSummons()
    {
        int steam_hud_controls = GetSteamHudControls();
        // Any of bits 1, 2 or 4 summons for both players. Player 0 adds 16, giving mask 23, and
        // player 1 adds 8, giving mask 15.
        int input_mask = 7;

        if (playerID == 0)
        {
            input_mask |= 16;
        }
        if (playerID == 1)
        {
            input_mask |= 8;
        }

        return !((steam_hud_controls & input_mask) == 0);
    }

    bool CheckAutoSummons()
    {
        bool player1 = FOCAL_Lanlevex.GetEmulatorState(131072);
        bool player2 = FOCAL_Lanlevex.GetEmulatorState(262144);
        bool settingsVisible = FOCAL_Lanlevex.GetEmulatorState(1);

        bool summon_more = false;
        // Summons player 0's panel while emulator state 1 is set, or any panel whose own in-play
        // flag has just turned true. The result counts and the snapshots update only while fully
        // hidden.
        if (settingsVisible && playerID == 0)
        {
            summon_more = true;
        }

        if (player1 && player1 != inPlayPlayer1 && playerID == 0)
        {
            summon_more = true;
        }

        if (player2 && player2 != inPlayPlayer2 && playerID == 1)
        {
            summon_more = true;
        }

        if (internalState == CurrentState.KeyPadIdleOffscreen)
        {
            inPlayPlayer1 = player1;
            inPlayPlayer2 = player2;
            if (summon_more)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Acts only once the current layer-0 state has reached normalized time 1. Forward playback of
    /// the intro state at speed 1 settles the panel on screen. The outro state at speed -1 settles
    /// it off screen. The state names per player must match the Animator controller.
    /// </summary>
    public void AnimationFinishedCallback()
    {
        Animator a = this.gameObject.GetComponent<Animator>();
        if (a != null)
        {
            float normalizedTime = a.GetCurrentAnimatorStateInfo(0).normalizedTime;
            AnimatorStateInfo state_info = a.GetCurrentAnimatorStateInfo(0);
            if (normalizedTime >= 1f)
            {
                string state_name = string.Empty;
                string reverse_name = string.Empty;
                if (playerID == 0)
                {
                    state_name = "P1_Lanlevex5200_Keypad_Intro";
                    reverse_name = "P1_Lanlevex5200_Keypad_OutroRev";
                }
                else
                {
                    state_name = "P2_Lanlevex5200_Keypad_Intro";
                    reverse_name = "P2_Lanlevex5200_Keypad_Outro";
                }

                bool intro = state_info.IsName(state_name);
                if ( intro && state_info.speed == 1)
                {
                    SetState(CurrentState.KeyPadIdleOnScreeen);
                }

                bool reverse_intro = state_info.IsName(reverse_name);
                if ( reverse_intro && state_info.speed == -1)
                {
                    SetState(CurrentState.KeyPadIdleOffscreen);
                }
            }
        }
    }

    void OnGUI()
    {
        Event e = Event.current;
        // Only mouse-up events while fully on screen count; a non-left release clears any pending
        // flag.
        if (e.type == EventType.MouseUp && internalState == CurrentState.KeyPadIdleOnScreeen)
        {
            checkResultForMouseClick = false;
            if (e.button == 0)
            {
                checkResultForMouseClick = true;
            }
        }
    }

    void SetState(CurrentState new_state)
    {
        // Drives the Animator's Intro and Outro booleans, so the GameObject must carry an
        // Animator. Entering the intro or the on-screen state restarts the idle timer.
        switch (new_state)
        {
            case CurrentState.KeyPadIntro:
                this.gameObject.GetComponent<Animator>().SetBool("Intro", true);
                this.gameObject.GetComponent<Animator>().SetBool("Outro", false);
                durationWithoutInput = 0f;
                break;
            case CurrentState.KeypadOutro:
                this.gameObject.GetComponent<Animator>().SetBool("Intro", false);
                this.gameObject.GetComponent<Animator>().SetBool("Outro", true);
                break;
            case CurrentState.KeyPadIdleOffscreen:
                this.gameObject.GetComponent<Animator>().SetBool("Intro", false);
                this.gameObject.GetComponent<Animator>().SetBool("Outro", false);
                break;
            case CurrentState.KeyPadIdleOnScreeen:
                this.gameObject.GetComponent<Animator>().SetBool("Intro", false);
                this.gameObject.GetComponent<Animator>().SetBool("Outro", false);
                durationWithoutInput = 0f;
                break;
        }

        internalState = new_state;
        Animator a = this.gameObject.GetComponent<Animator>();
        if (a != null && internalState == CurrentState.KeyPadIntro)
        {
            var state = a.GetCurrentAnimatorStateInfo(0);
            // Re-enables the Animator that Start disabled, so the first intro can play.
            if (!a.enabled)
            {
                a.enabled = true;
            }
        }
    }

    /// <summary>
    /// Called by a child button when it handles a click; this keeps LateUpdate from treating the
    /// same release as a click outside the panel, and resets the cooldown.
    /// </summary>
    public void ChildHandledClick(GameObject child)
    {
        childHandledClick = true;
        Debug.LogWarning("Child using callback   ChildHandledClick");
        DetermineConfigChange(Controls.ControlConfig.mouseConfig);
        ResetInputCooldown();
    }

    void SetAutoHideTime()
    {
        // Read once in Start. Choices 1 to 4 give 2, 5, 10 and 30 seconds and choice 0 gives -1;
        // any other value leaves the field at 0. Both 0 and -1 turn off the idle dismissal.
        int choice = GameControl.control.gameData.gameOptions.lanlevex5200_KeypadAutoHideChoice;
        switch (choice)
        {
            case 0:
                DURATION_WITH_NO_INPUT = -1f;
                break;
            case 1:
                DURATION_WITH_NO_INPUT = 2f;
                break;
            case 2:
                DURATION_WITH_NO_INPUT = 5f;
                break;
            case 3:
                DURATION_WITH_NO_INPUT = 10f;
                break;
            case 4:
                DURATION_WITH_NO_INPUT = 30f;
                break;
        }
    }
}
