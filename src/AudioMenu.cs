/*
 * Shows an audio settings panel with three volume sliders, loads their values from the game
 * options when the list is built, and writes them back on every change. Startup is spread over
 * several Update calls. Awake fits the panel to the screen, the first Update creates the hint bar
 * and button panel, and a later one builds the slider list once that panel reports ready. Left and
 * right input, whether from the list or from CheckDigitalInput, move a slider one step, redraw it
 * through ChangeOptionSlider and save all three values through StoreOptions. Back saves, plays the
 * hide animation, and Update destroys both objects when that animation finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioMenu : MonoBehaviour {
  public GameObject audioButtonPanelPrefab;

  /// <summary>
  /// Hint lines handed to the menu hint bar in Initialize.
  /// </summary>
  private string[] audioHintItems = new string[]{
    "Select a setting by pressing ~V",
    "Press ~H to adjust the selected setting",
    "Press ~B to go back" };

  /// <summary>
  /// Cached in Awake for use by the other methods.
  /// </summary>
  private GameControl gc = null;
  private GameControl.GameData gd;
  private GameOptions audioMenu;
  private GameObject buttonPanelObject;
  private GameObject listViewPanel;
  private ButtonPanel buttonPanel;
  private ButtonPanel listButtonPanel;
  private ListMenu.OptionListItem[] audioItems;
  /// <summary>
  /// Startup flags: isReady is set after Initialize runs, and hasStarted after the list is built
  /// and the show animation starts. Input is ignored until both are set.
  /// </summary>
  private bool isReady = false;
  private bool hasStarted = false;
  /// <summary>
  /// Inset ranges in canvas units; Awake picks a point inside each range by gd.aspectNormal.
  /// </summary>
  private const float optionsLeftMin = 54.0f;
  private const float optionsLeftMax = 71.0f;
  private const float optionsRightMin = 484.0f;
  private const float optionsRightMax = 494.0f;
  private const float sliderRightEdgeLimitMin = 647.0f;
  private const float sliderRightEdgeLimitMax = 1043.0f;

  /// <summary>
  /// Describes one option either as a list of choices or as a slider range; each constructor sets
  /// type to match the fields it fills.
  /// </summary>
  private class OptionsEntry {
    public ListMenu.OptionType type;
    public string heading;
    public string[] choices;
    public float minValue;
    public float maxValue;
    public int steps;
    public int defaultChoice;

    /// <summary>
    /// Localizes the heading and each choice, writing the localized strings back into the caller's
    /// array.
    /// </summary>
    public OptionsEntry(string heading, string[] choices, int defaultChoice) {
      this.type = ListMenu.OptionType.Choice;
      this.heading = FOCAL_Lanlevex.Loc(heading);
      this.choices = choices;
      for (int i = 0; i < this.choices.Length; i++) {
        this.choices[i] = FOCAL_Lanlevex.Loc(choices[i]);
      }
      this.defaultChoice = defaultChoice;
    }

    public OptionsEntry(string heading, float minValue, float maxValue, int steps) {
      this.type = ListMenu.OptionType.Slider;
      this.heading = FOCAL_Lanlevex.Loc(heading);
      this.minValue = minValue;
      this.maxValue = maxValue;
      this.steps = steps;
    }
  }

  /// <summary>
  /// Pairs a game id with its option entries.
  /// </summary>
  private class GameOptions {
    public int gameId;
    public ListMenu.ListOptionEntry[] optionEntries;

    public GameOptions(int gameId, ListMenu.ListOptionEntry[] optionEntries) {
      this.gameId = gameId;
      this.optionEntries = optionEntries;
    }
  }

  /// <summary>
  /// The three volume entries, each running from 0 to 1 in 10 steps. Their order is the index used
  /// by FetchOptions, StoreOptions and OnClick, where index 2 is the menu music.
  /// </summary>
  static ListMenu.ListOptionEntry[] audioOptions = new ListMenu.ListOptionEntry[] {
    new ListMenu.ListOptionEntry("game_volume", 0.0f, 1.0f, 10),
    new ListMenu.ListOptionEntry("menu_effects", 0.0f, 1.0f, 10),
    new ListMenu.ListOptionEntry("menu_music", 0.0f, 1.0f, 10),
  };

  // Use this for initialization
  void Awake () {
    // Reads the shared game data once; the methods below depend on gc and gd being set here.
    gc = GameControl.control;
    gd = gc.gameData;

    transform.SetParent (gd.overlayCanvas.transform, false);
    RectTransform rect = GetComponent<RectTransform> ();
    Vector2 min = rect.offsetMin;
    Vector2 max = rect.offsetMax;
    // Lerp picks the horizontal insets by aspect: with aspectNormal 0.5 the left inset is 62.5 and
    // the right offset is -489, a negative offsetMax pulling the right edge inward.
    min.x = Mathf.Lerp (optionsLeftMin, optionsLeftMax, gd.aspectNormal);
    max.x = -Mathf.Lerp (optionsRightMin, optionsRightMax, gd.aspectNormal);
    rect.offsetMin = min;
    rect.offsetMax = max;
  }

  void Initialize() {
    // Built on the first Update rather than in Awake. The button panel is parented to the overlay
    // canvas, not to this menu, so Update destroys it separately.
    buttonPanelObject = Instantiate (audioButtonPanelPrefab);
    buttonPanelObject.transform.SetParent (gd.overlayCanvas.transform, false);
   
    buttonPanel = buttonPanelObject.GetComponent<ButtonPanel> ();
    buttonPanel.SetPersistentHighlight (false);
    // Clicks on the button panel go to OnButtonClick, which handles Back and Default; highlights
    // only play the cursor sound.
    buttonPanel.SetCallback (OnButtonClick);
    buttonPanel.SetHighlightCallback(OnHighlight);

    gd.menuHintBar.SetHintBar (audioHintItems, false);
  }

  // Update is called once per frame
  void Update () {

    // make sure prefab is ready
    if (!isReady) {
      // The first frame only creates the panel and returns, so ConstructMenu waits at least one
      // more frame.
      Initialize ();
      isReady = true;
      return;
    }

    // once prefab is ready, create buttons and play intro anim
    if (!hasStarted && buttonPanel.isReady) {
      ConstructMenu ();
      GetComponent<Animator> ().Play ("AudioMenuShow");
      buttonPanel.Show ();
      hasStarted = true;
      return;
    }

    // don't check input unless intro anim is done
    if ( gameObject.IsAnimating() || !hasStarted) {
      return;
    }

    // respsond to input (must be after extro anim started, or not done)
    CheckDigitalInput();

    // once extro animations are done, remove this object
    Animator anim = gameObject.GetComponent<Animator>();
    // The object is destroyed only once the hide state has played to its end (normalizedTime at
    // least 1). The button panel sits on the overlay canvas, so it is destroyed alongside.
    if ( anim != null && anim.GetCurrentAnimatorStateInfo(0).IsName("AudioMenuHide") && anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f ) {
          Destroy( gameObject );
          Destroy( buttonPanelObject );
    }
  }

  void CheckDigitalInput() {
    // No navigation while a popup is open.
    if (ButtonPanel.isPopupActive) return;
   
    UIAction buttonMult = UIControl.GetAction();
    switch( buttonMult ) {
    case UIAction.Back:
      OnButtonClick("Back", 0);
      break;
    case UIAction.Left:
      // Left and right are turned into the same name-plus-direction string and ordinal that list
      // clicks send, so OnClick handles both paths; the ordinal must match the option index in
      // audioItems.
      OnClick(listButtonPanel.GetSelectedButtonName() + ":Left", listButtonPanel.GetSelectedButtonOrdinal());
      break;
    case UIAction.Right:
      OnClick(listButtonPanel.GetSelectedButtonName() + ":Right", listButtonPanel.GetSelectedButtonOrdinal());
      break;
    case UIAction.Down:
      gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
      listButtonPanel.NextButton(false);
      break;
    case UIAction.Up:
      gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
      listButtonPanel.PrevButton(false);
      break;
    }    
  }

  void ConstructMenu() {
    // Create builds one list item per entry in audioOptions and hands back the panel through
    // listViewPanel.
    audioItems = gd.listMenu.Create(audioOptions, OnClick, out listViewPanel);

    // The list panel keeps no Animator of its own and is parented under this menu, so it moves
    // with this menu's show and hide animations.
    Destroy( listViewPanel.GetComponent<Animator>() );
    listViewPanel.transform.SetParent( transform, false );
    // Navigation and highlight sounds use the scroll pane's button panel found by this child path,
    // which must match the list prefab's hierarchy.
    listButtonPanel = listViewPanel.transform.FindChild ("Frame/Menu Frame_ignore/Window/ScrollPane").gameObject.GetComponent<ButtonPanel>();
    listButtonPanel.SetHighlightCallback(OnHighlight);

    ButtonPanel framePanel = listViewPanel.transform.FindChild ("Frame").gameObject.GetComponent<ButtonPanel>();
    framePanel.SetPersistentHighlight(false);
    framePanel.SetHighlightCallback(OnHighlight);
    framePanel.SetCallback(OnClick);
    framePanel.SelectButton("None");

    RectTransform listRect = listViewPanel.GetComponent<RectTransform> ();
    // Stretches the list to fill this menu's rect exactly.
    listRect.anchorMin = Vector2.zero;
    listRect.anchorMax = Vector2.one;
    listRect.offsetMin = Vector2.zero;
    listRect.offsetMax = Vector2.zero;

    // Runs after Create so the items' entry objects exist for ChangeOptionSlider to draw into.
    FetchOptions ();
  }

  /// <summary>
  /// Updates the visible text of a choice option. Only children that have a Text component and
  /// "Setting_" in their name change, and slider options are left alone.
  /// </summary>
  void ChangeOptionText(int optionIndex, int choice) {
    foreach( Transform child in audioItems[optionIndex].entryObject.transform ) {
      Text text = child.gameObject.GetComponent<Text>();
      if ( text != null && audioOptions[optionIndex].type != ListMenu.OptionType.Slider && child.gameObject.name.Contains("Setting_") ) {
        text.text = FOCAL_Lanlevex.Loc(audioOptions[optionIndex].choices[choice]);
      }
    }
  }

  /// <summary>
  /// Draws a slider by moving the right edge of its "Slider_" child along the "SliderBG_"
  /// background; without a background child nothing changes.
  /// </summary>
  void ChangeOptionSlider( ListMenu.OptionListItem item ) {    
    RectTransform sliderArea = null;
    foreach( Transform child in item.entryObject.transform ) {
      if ( child.name.Contains("SliderBG_") ) {
        sliderArea = child.gameObject.GetComponent<RectTransform>();
        break;
      }
    }
    if ( sliderArea == null ) { 
      return;
    }

    foreach( Transform child in item.entryObject.transform ) {
      if ( child.name.Contains("Slider_") ) {
        RectTransform slider = child.gameObject.GetComponent<RectTransform>();
        float sliderStepWidth;
        float trimmedValue;
        float trimmedLimit;

        // With steps 10 and a 450-wide background, each step is 50 wide. A sliderValue of 4 puts
        // the right edge (9 - 4) * 50 = 250 left of the background's right edge, and 9 puts it on
        // that edge. steps must be above 1.
        sliderStepWidth = sliderArea.rect.width / (item.steps - 1);
        trimmedValue = sliderArea.offsetMax.x - (item.steps - 1 - item.sliderValue) * sliderStepWidth;
        trimmedLimit = Mathf.Lerp (sliderRightEdgeLimitMin, sliderRightEdgeLimitMax, gd.aspectNormal);
        slider.offsetMax = new Vector2(trimmedValue, slider.offsetMax.y);
        // At zero the bar is hidden entirely instead of being drawn with no width.
        child.gameObject.GetComponent<CanvasGroup>().alpha = (item.sliderValue == 0) ? 0 : 1;
      }
    }
  }

  /// <summary>
  /// Converts each stored volume to a step: scalar is (1 - 0) / 10 = 0.1, so a volume of 0.5 gives
  /// step 5; the int cast truncates toward zero.
  /// </summary>
  void FetchOptions() {
    // SFX VOLUME
    float volume;
    float scalar;
    scalar = (audioOptions[0].maxValue - audioOptions[0].minValue) / audioOptions[0].steps;
    GameControl.control.GetGameOption (GameControl.OptionId.GameSFXVolume, out volume);
    audioItems [0].sliderValue = (int)(volume / scalar);
    ChangeOptionSlider (audioItems [0]);

    // UI SOUND VOLUME
    scalar = (audioOptions[1].maxValue - audioOptions[1].minValue) / audioOptions[1].steps;
    GameControl.control.GetGameOption (GameControl.OptionId.MenuSFXVolume, out volume);
    audioItems [1].sliderValue = (int)(volume / scalar);
    ChangeOptionSlider (audioItems [1]);

    // UI MUSIC VOLUME
    scalar = (audioOptions[2].maxValue - audioOptions[2].minValue) / audioOptions[2].steps;
    GameControl.control.GetGameOption (GameControl.OptionId.MenuMusicVolume, out volume);
    audioItems [2].sliderValue = (int)(volume / scalar);
    ChangeOptionSlider (audioItems [2]);
}

  /// <summary>
  /// Reverses FetchOptions for all three sliders: step 5 times 0.1 gives 0.5, clamped to the
  /// entry's range, and then the settings are saved. Since steps stop at 9, the highest stored
  /// volume is 0.9.
  /// </summary>
  void StoreOptions() {
    // SFX VOLUME
    float volume;
    float scalar;
    scalar = (audioOptions[0].maxValue - audioOptions[0].minValue) / audioOptions[0].steps;
    volume = Mathf.Clamp(scalar * audioItems[0].sliderValue, audioOptions[0].minValue, audioOptions[0].maxValue);
    GameControl.control.SetGameOption (GameControl.OptionId.GameSFXVolume, volume);

    // UI SOUND VOLUME
    scalar = (audioOptions[1].maxValue - audioOptions[1].minValue) / audioOptions[1].steps;
    volume = Mathf.Clamp(scalar * audioItems[1].sliderValue, audioOptions[1].minValue, audioOptions[1].maxValue);
    GameControl.control.SetGameOption (GameControl.OptionId.MenuSFXVolume, volume);

    // UI MUSIC VOLUME
    scalar = (audioOptions[2].maxValue - audioOptions[2].minValue) / audioOptions[2].steps;
    volume = Mathf.Clamp(scalar * audioItems[2].sliderValue, audioOptions[2].minValue, audioOptions[2].maxValue);
    GameControl.control.SetGameOption (GameControl.OptionId.MenuMusicVolume, volume);

    GameControl.control.SaveSettings();
  }

  private void OnButtonClick(string buttonName, int id)
  {
    // Ignored while a popup is open or while IsAnimating reports true for this object.
    if (ButtonPanel.isPopupActive || this.gameObject.IsAnimating()) return;
   
    switch (buttonName) {
      case "Back":
        // Back does nothing unless gd.cabinetSelect is set. Otherwise the options are saved before
        // the hide animation starts, and Update watches that animation to destroy this menu.
        if( gd.cabinetSelect != null ) {
          gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
          StoreOptions();
          buttonPanel.Hide();  
          GetComponent<Animator> ().Play ("AudioMenuHide");
          gd.mainOptions.OnBack(); 
        }
        break;
      case "Default":
        // Resets the sliders on screen only; the values are written by StoreOptions on the next
        // slider change or on Back.
        SetOptionsToDefaults();
        break;
    }
  }

  private void OnHighlight(ButtonPanel panel, string buttonName)
  {
    gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
  }

  // Handle clicks on the menu buttons
  private void OnClick(string buttonName, int id)
  {
    if (ButtonPanel.isPopupActive || this.gameObject.IsAnimating()) return;
   
    // Matches by substring, so any button name containing Left or Right adjusts the option at
    // index id.
    if( buttonName.Contains("Left") || buttonName.Contains("Right") ) {
      int delta = buttonName.Contains("Left") ? -1 : 1;
      switch( audioItems[id].type ) {
      case ListMenu.OptionType.Choice:
        audioItems[id].choice += delta;
        // Choice options wrap around: with 3 choices, stepping left from 0 gives 2 and stepping
        // right from 2 gives 0.
        if( audioItems[id].choice < 0 ) audioItems[id].choice = audioOptions[id].choices.Length - 1;
        if( audioItems[id].choice > audioOptions[id].choices.Length - 1 ) audioItems[id].choice = 0;
        ChangeOptionText( id, audioItems[id].choice );
        break;
      case ListMenu.OptionType.Slider:
        // The accept sound plays only when the step will actually change: not for left at 0, and
        // not for right at steps - 1, which is 9 here.
        if( delta > 0 || audioItems[id].sliderValue != 0) {
          if (delta < 0 || audioItems[id].sliderValue < audioOptions[id].steps - 1) {
            gc.audioManager.PlayUISound (AudioManager.SOUND_Accept);
          }
        }
        audioItems[id].sliderValue += delta;
        // Clamped to the range 0 through steps - 1 rather than wrapped.
        if( audioItems[id].sliderValue < 0 ) audioItems[id].sliderValue = 0;
        if( audioItems[id].sliderValue > audioOptions[id].steps - 1 ) audioItems[id].sliderValue = audioOptions[id].steps - 1;
        ChangeOptionSlider( audioItems[id] );
        // Each step is saved at once, not only on Back.
        StoreOptions ();
        switch (id) {
          case 2:
            // Menu music volume is applied live by reading the value back from gd.gameOptions
            // after StoreOptions.
            gc.audioManager.SetUIMusicVolume(gd.gameOptions.menuMusicVolume);
            break;
        }
        break;
      }
    } else if ( buttonName.Contains ("Up") ) {
      // Up and Down clicks from the list move the selection the same way the Up and Down actions
      // do in CheckDigitalInput.
      gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
      listButtonPanel.PrevButton(false);
    } else if ( buttonName.Contains ("Down") ) {
      gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
      listButtonPanel.NextButton(false);
    }
  }

  void SetOptionsToDefaults() {
    // Puts every item at step 5, which is 0.5 volume at the 0.1 scalar, and redraws it.
    for( int i = 0; i < audioItems.Length; ++i ) {
      audioItems[i].sliderValue = 5;
      ChangeOptionSlider(audioItems[i]);
    }
  }
}
