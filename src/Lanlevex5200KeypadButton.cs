/*
 * Drives one on-screen keypad button for the Lanlevex 5200 controls screen: Configure (or the
 * lighter ManualConfigureButton) stores the control mode, emulator button, player and visual IDs,
 * fills the labels and, once, the background sprite. ShowHighlight and ShowDefaultGlyphs then read
 * mCurrentConfig, mAbstractButtonID and mAssignedKeyID to choose between a gamepad glyph and a
 * key-name text. Clicks, matching gamepad actions and polled keys all end in
 * ButtonMappingManager.SetLanlevex5200KeypadButtons with this button's emulator ID. Configure
 * should run before highlighting or polling, because it is the only path that sets the abstract
 * button ID and the assigned key.
 */
using UnityEngine;
using UnityEngine.UI;


public class Lanlevex5200KeypadButton : MonoBehaviour
{
  //----------------------
  // static data
  static public string ABSTRACT_BUTTON_SPRITE_DIRECTORY = "Sprites/ButtonIcons/AbstractControllerIcons/";

  //----------------------
  // Inspector Fields
  //----------------------
  public GameObject mBackgroundHighlight; // background highlight
  public GameObject mBackgroundTexture;   // image to display selected gamepad button
  public Text       mButtonLabel;         // keypad button label
  public Text       mPrimaryLabel;         // keypad button label
  public Text       mSecondaryLabel;      // keypad button secondary label

  public GameObject mGamepadAssignedButtonTexture;    // image to display selected gamepad button
  public Text       mKeyIDText;           // label to hold assigned key ID
  public uint       mAbstractButtonID;    // button ID as sent by PlayerMapping
  /// <summary>
  /// Selects the branch taken in ShowHighlight, ShowDefaultGlyphs and Configure, and which layout
  /// ConfigureFullKeyHalfKeyBackground searches.
  /// </summary>
  public Controls.ControlConfig mCurrentConfig;      // what is the current configuration for this button
  public int mGameID;

  //----------------------
  // Private Fields
  //----------------------
  private int emulatorButtonID = 0;   // Emulator button associated with this object
  /// <summary>
  /// OnClick and FauxOnClick send 0 instead when this is 1 during network play, while HandleInput
  /// still compares against the stored value.
  /// </summary>
  private int playerID = 0;           // player associated with playerMapping - 0 or 1. Dependent variable since we don't know the mapping.
  /// <summary>
  /// When 1, the background sprite name gets "_p2", otherwise "_p1", except for the start and pause
  /// sprites.
  /// </summary>
  private int visualID = 0;
  /// <summary>
  /// Set only by SetupKeyIDString, so it stays KeyCode.None unless Configure ran in keyboard or
  /// mouse mode; PollForKeyboardInput reads it.
  /// </summary>
  private KeyCode mAssignedKeyID;              // assigned key ID
  /// <summary>
  /// Keeps the background lookup to the first Configure call on this instance.
  /// </summary>
  private bool mHasConfiguredBackground = false;

  //-----------------------------------------------------
  void Start()
  {
    // Passing false routes to ShowDefaultGlyphs, so the button starts with its default glyph,
    // provided a highlight object is assigned.
    ShowHighlight(false, 0, KeyCode.None);
  }

  //-----------------------------------------------------
  void Update()
  {
  }

  //-----------------------------------------------------
  public int ButtonID()
  {
    return emulatorButtonID;
  }

  //-----------------------------------------------------
  public void ManualConfigureButton(int emulator_button_ID, int player_id, string localized_text, Controls.ControlConfig config, int game_id, int visual_id)
  {
    // Unlike Configure, this leaves mAbstractButtonID, mAssignedKeyID, sprites and background
    // untouched and writes only the plain label.
    emulatorButtonID = emulator_button_ID;
    playerID = player_id;
    visualID = visual_id;
    mButtonLabel.text = localized_text;
    mCurrentConfig = config;
    mGameID = game_id;
  }

  //-----------------------------------------------------
  // background images
  // Gamepad:     AbstractControlIcons
  // Keyboard:    blank
  // Mouse:       blank
  public void ShowHighlight(bool state, uint abstracted_button_ID, KeyCode key_code)
  {
    // Without a highlight object the call does nothing at all, glyphs and key text included.
    if (mBackgroundHighlight != null)
    {
      mBackgroundHighlight.SetActive(state);
      if (state)
      {
        switch (mCurrentConfig)
        {
          case Controls.ControlConfig.gamePadConfig:
            // The stored abstract ID wins unless it is 0 or 0x80000000, in which case the caller's
            // abstracted_button_ID is drawn instead.
            if (mAbstractButtonID != 0 && mAbstractButtonID != 0x80000000)
            {
              LoadSprite(mAbstractButtonID);
            }
            else
            {
              LoadSprite(abstracted_button_ID);
            }
            HideKeyIDText();
            break;

          case Controls.ControlConfig.keyboardConfig:
          case Controls.ControlConfig.mouseConfig:
            LoadSprite(0);
            // An assigned key keeps whatever text mKeyIDText already holds; with no assigned key
            // the caller's key_code is named, e.g. no assignment plus key_code K shows
            // KeyNamer.Translate(K).
            if (mAssignedKeyID != KeyCode.None)
            {
              ShowKeyIDText();
            }
            else
            {
              mKeyIDText.text = KeyNamer.Translate(key_code);
              ShowKeyIDText();
            }
            break;
        }
      }
      else
      {
        // Turning the highlight off restores the glyph and key text from the stored configuration,
        // discarding what ShowHighlight showed.
        ShowDefaultGlyphs();
      }
    }

  }

  //-----------------------------------------------------
  void ShowDefaultGlyphs()
  {
    switch (mCurrentConfig)
    {
      case Controls.ControlConfig.gamePadConfig:
        LoadSprite(mAbstractButtonID);
        HideKeyIDText();
        break;

      case Controls.ControlConfig.keyboardConfig:
      case Controls.ControlConfig.mouseConfig:
        LoadSprite(0);
        // A single space rather than empty text when no key is assigned.
        string key_string = " ";
        if (mAssignedKeyID != KeyCode.None)
        {
          key_string = KeyNamer.Translate(mAssignedKeyID);
        }
        mKeyIDText.text = key_string;
        ShowKeyIDText();
        break;
    }

  }

  //-----------------------------------------------------
  public void Configure(GameSpecificButtonMapping config_parameter, int player_id, Controls.ControlConfig new_config, int game_id, int visual_id)
  {
    mCurrentConfig = new_config;
    mGameID = game_id;
    switch (mCurrentConfig)
    {
      case Controls.ControlConfig.gamePadConfig:
        // Gamepad mode stores the player's remapped abstract ID, which later drives HandleInput
        // and the default glyph.
        mAbstractButtonID = config_parameter.playerRemappedAbstractButtonID;
        LoadSprite(mAbstractButtonID);
        HideKeyIDText();
        break;

      case Controls.ControlConfig.keyboardConfig:
      case Controls.ControlConfig.mouseConfig:
        LoadSprite(0x80000000);
        SetupKeyIDString(config_parameter);
        ShowKeyIDText();
        break;
    }

    // These must be set before the label and background steps below, which read emulatorButtonID
    // and visualID.
    emulatorButtonID = config_parameter.emulatorButtonID;
    playerID = player_id;
    visualID = visual_id;

    // Choice 0 uses localized text; any other value shows a fixed keypad character picked by
    // emulatorButtonID.
    if (GameControl.control.gameData.gameOptions.lanlevex5200_KeypadLabelChoice == 0)
    {
      bool hasSecondLabels = false;
      // Two-part labels are used only when keypad logic exists for mGameID and reports secondary
      // text.
      Lanlevex5200KeyPadLogic keypad_logic = Lanlevex5200KeyPadUI.GetKeyPadLogic(mGameID);
      if (null != keypad_logic)
      {
        hasSecondLabels = keypad_logic.hasSecondaryText;
      }

      string localized_button = FOCAL_Lanlevex.Loc(config_parameter.buttonIDString);
      // - '|' is used to split primary and secondary text within the localization file.
      string[] seperatedLocalizedString = localized_button.Split('|');
      // Emulator button 1024 always keeps the single main label even when the keypad has secondary
      // text.
      if (hasSecondLabels && (emulatorButtonID != 1024))
      {
        if (seperatedLocalizedString.Length > 1)
        {
          string PrimaryText = seperatedLocalizedString[0]; string SecondaryText = seperatedLocalizedString[1];
          mPrimaryLabel.text = PrimaryText;
          mSecondaryLabel.text = SecondaryText;

          mPrimaryLabel.enabled = true;
          mSecondaryLabel.enabled = true;
          mButtonLabel.enabled = false;
        }
        else
        {
          mPrimaryLabel.text = localized_button;
          mPrimaryLabel.enabled = true;
          mButtonLabel.enabled = false;
          mSecondaryLabel.enabled = false;
          // With only one part, the primary label is moved onto the main label's position so the
          // lone text sits where the single label would.
          mPrimaryLabel.gameObject.transform.position = mButtonLabel.gameObject.transform.position;
        }
      }
      else
      {
        mButtonLabel.text = localized_button;
        mPrimaryLabel.enabled = false;
        mSecondaryLabel.enabled = false;
        mButtonLabel.enabled = true;
      }
    }
    else
    {
      // IDs not listed here leave mButtonLabel unchanged; for example 4096 shows "5".
      switch (emulatorButtonID)
      {
        case 128:
          mButtonLabel.text = "1";
          break;
        case 256:
          mButtonLabel.text = "2";
          break;
        case 512:
          mButtonLabel.text = "3";
          break;
        case 2048:
          mButtonLabel.text = "4";
          break;
        case 4096:
          mButtonLabel.text = "5";
          break;
        case 8192:
          mButtonLabel.text = "6";
          break;
        case 32768:
          mButtonLabel.text = "7";
          break;
        case 65536:
          mButtonLabel.text = "8";
          break;
        case 131072:
          mButtonLabel.text = "9";
          break;
        case 524288:
          mButtonLabel.text = "*";
          break;
        case 1048576:
          mButtonLabel.text = "0";
          break;
        case 2097152:
          mButtonLabel.text = "#";
          break;
      }
    }

    if (mHasConfiguredBackground == false)
    {
      ConfigureFullKeyHalfKeyBackground();
    }
  }

  //-----------------------------------------------------
  private void ConfigureFullKeyHalfKeyBackground()
  {
    // Set before the search, so a lookup that finds nothing is not retried on later Configure
    // calls.
    mHasConfiguredBackground = true;
    string sprite_name = "NONE";
    // get the current game
    int selected_game_id = GameControl.selectedGameId;
    // The layout comes from GameControl.selectedGameId, not mGameID, and unknown modes fall back
    // to the gamepad layout.
    GameInfo.Game selected_game = GameInfo.GetGameByID(selected_game_id);
    UI_GameControlsLayout button_layout = null;
    switch (mCurrentConfig)
    {
      case Controls.ControlConfig.gamePadConfig:
        button_layout = selected_game.gamepadButtonLayout;
        break;

      case Controls.ControlConfig.keyboardConfig:
        button_layout = selected_game.keyboardButtonLayout;
        break;

      case Controls.ControlConfig.mouseConfig:
        button_layout = selected_game.mouseButtonLayout;
        break;

      default:
        button_layout = selected_game.gamepadButtonLayout;
        break;
    }
    for (int index1 = 0; index1 < button_layout.inputSources.Length; ++index1)
    {
      for (int index2 = 0; index2 < button_layout.inputSources[index1].buttonSources.Length; ++index2)
      {
        // The first button source matching emulatorButtonID whose input source is a
        // DigitalButtonInputSource sets the sprite and ends the search, but only if
        // mBackgroundTexture exists; otherwise the loops continue without effect.
        if (button_layout.inputSources[index1].buttonSources[index2].emulatorButtonID == emulatorButtonID)
        {
          DigitalButtonInputSource button_source = button_layout.inputSources[index1] as DigitalButtonInputSource;
          if (button_source != null)
          {
            sprite_name = button_source.spriteName;
            // in the case of the shared start/pause button we need the start and pause backgrounds to line up
            // with the start keys, so we change the names to what we want
            if (sprite_name == "5200_Start_L")
            {
              sprite_name = "5200_Start";
            }
            else if (sprite_name == "5200_Pause_L")
            {
              sprite_name = "5200_Pause";
            }
            else if (visualID == 1)
            {
              // For example a sprite named "X" on visual 1 becomes "X_p2".
              sprite_name = sprite_name + "_p2";
            }
            else
            {
              sprite_name = sprite_name + "_p1";
            }
            string sprite_dir = "Sprites/ButtonIcons/LanlevexConsole/" + sprite_name;
            // Resources.Load yields null when nothing exists at this path, which leaves the Image
            // without a sprite.
            Sprite background_sprite = Resources.Load<Sprite>(sprite_dir);
            if (mBackgroundTexture != null)
            {
              Image project_background_texture = mBackgroundTexture.GetComponent<Image>();
              project_background_texture.sprite = background_sprite;
              return;
            }
          }
        }
      }
    }

  }

  //-----------------------------------------------------
  void ShowKeyIDText()
  {
    if (mKeyIDText != null)
    {
      mKeyIDText.gameObject.SetActive(true);
    }
  }

  //-----------------------------------------------------
  void HideKeyIDText()
  {
    if (mKeyIDText != null)
    {
      mKeyIDText.gameObject.SetActive(false);
    }
  }

  //-----------------------------------------------------
  void SetupKeyIDString(GameSpecificButtonMapping config_parameter)
  {
    KeyCode key_code = KeyCode.None;
    // A player remap takes precedence over the default keyboard key.
    if (config_parameter.playerRemappedKeyID != KeyCode.None)
    {
      key_code = config_parameter.playerRemappedKeyID;
    }
    else
    {
      key_code = config_parameter.defaultKeyboardKeyID;
    }
    mAssignedKeyID = key_code;
    string key_string = " ";
    if (mAssignedKeyID != KeyCode.None)
    {
      key_string = KeyNamer.Translate(mAssignedKeyID);
    }
    mKeyIDText.text = key_string;
  }

  //-----------------------------------------------------
  // Grabs the sprite from MappableEmulatorButton to keep the sprites consistent elsewhere
  void LoadSprite(uint abstract_button_id)
  {
    // The name and directory both come from MappableEmulatorButton so this button matches the
    // glyphs shown elsewhere.
    string sprite_name = MappableEmulatorButton.GetSpriteFromAbstractID(abstract_button_id);
    string sprite_dir = MappableEmulatorButton.ABSTRACT_BUTTON_SPRITE_DIRECTORY + sprite_name;
    Sprite new_sprite = Resources.Load<Sprite>(sprite_dir);
    if (mGamepadAssignedButtonTexture != null)
    {
      Image project_button_texture = mGamepadAssignedButtonTexture.GetComponent<Image>();
      project_button_texture.sprite = new_sprite;
      // The glyph object is reactivated on every load, in keyboard and mouse modes too.
      mGamepadAssignedButtonTexture.gameObject.SetActive(true);
    }
  }

  //-----------------------------------------------------
  public void OnClick()
  {
    bool network_play = GameControl.networkPlay;
    // In network play player 1's presses are sent as player 0.
    if ((playerID == 1) && network_play) // when PLAYER 2 on net play
    {
      ButtonMappingManager.SetLanlevex5200KeypadButtons(0, emulatorButtonID);
    }
    else
    {
      ButtonMappingManager.SetLanlevex5200KeypadButtons(playerID, emulatorButtonID);
    }
    // Unlike FauxOnClick, a real click also notifies the parent keypad UI; this requires a
    // Lanlevex5200KeyPadUI among the parents.
    gameObject.GetComponentInParent<Lanlevex5200KeyPadUI>().ChildHandledClick(gameObject);
  }

  //-----------------------------------------------------
  public void FauxOnClick()
  {
    bool network_play = GameControl.networkPlay;
    if ((playerID == 1) && network_play) // when PLAYER 2 on net play
    {
      ButtonMappingManager.SetLanlevex5200KeypadButtons(0, emulatorButtonID);
    }
    else
    {
      ButtonMappingManager.SetLanlevex5200KeypadButtons(playerID, emulatorButtonID);
    }
  }

  //-----------------------------------------------------
  public bool HandleInput(uint action, int player_id)
  {
    // Both the abstract button and the player must match; true reports that this button consumed
    // the action.
    if (action == mAbstractButtonID && player_id == playerID)
    {
      FauxOnClick();
      return true;
    }
    return false;
  }

  //-----------------------------------------------------
  // Keycode input
  // Checking in manager class because activateButtonMapping considers
  // the button mapping associated with the ListView as a whole, not
  // the individual button.
  //-----------------------------------------------------
  public bool PollForKeyboardInput()
  {
    // A press triggers the same mapping as a click but does not notify the parent keypad UI.
    bool key_is_pressed = ButtonMappingManager.GetKey(mAssignedKeyID);
    if (key_is_pressed)
    {
      FauxOnClick();
      return true;
    }
    return false;
  }
}
