/*
 * Options panel for the selected game. Awake attaches the panel to the overlay canvas, sizes it by
 * aspect ratio and picks the 2600 or 5200 option table from the selected game's category. Update
 * then runs a staged start: on the first frame it spawns the button panel; once that panel reports
 * ready, it builds the list menu, loads stored values and plays the show animation. After that it
 * polls input while nothing is animating, and destroys itself and the button panel once the hide
 * animation ends. Option tables, list items and the fetch and store code all address options by
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Options screen for the selected Lanlevex 2600 or 5200 game; builds a list menu, lets the player
/// cycle choices, and saves them on Back.
/// </summary>
public class Lanlevex2600Options : MonoBehaviour 
{
    public GameObject lanlevexButtonPanelPrefab;

    // Lanlevex 2600 Options
    ListMenu.ListOptionEntry[] lanlevex2600Options = new ListMenu.ListOptionEntry[] {
        new ListMenu.ListOptionEntry("Game Selection", new string[] { "Menu", "Classic" }, 0),
        new ListMenu.ListOptionEntry("Flicker", new string[] { "Authentic", "Filtered" }, 0),
    };
    // Lanlevex 5200 Options
    ListMenu.ListOptionEntry[] lanlevex5200Options = new ListMenu.ListOptionEntry[]
        {
            new ListMenu.ListOptionEntry("skip_title_screen", new string[]{ "no", "yes", "skip_on_start" }, 2),
            new ListMenu.ListOptionEntry("keypad_hide", new string[]{ "Never", "hide_2", "hide_5", "hide_10", "hide_30" }, 2),
            new ListMenu.ListOptionEntry("keypad_labels", new string[]{ "keypad_descriptive", "keypad_numbers" }, 0)
        };

    class OptionsEntry
    {
        public ListMenu.OptionType type;
        public string heading;
        public string [] choices;
        /// <summary>
        /// Only the slider constructor sets the range; choice entries keep 0 for both.
        /// </summary>
        public float minValue = 0.0f, maxValue = 0.0f;
        public int steps;
        public int defaultChoice;

        /// <summary>
        /// Builds a Choice entry; range and steps stay at their defaults.
        /// </summary>
        public OptionsEntry(string heading, string [] choices, int defaultChoice)
        {
            this.type = ListMenu.OptionType.Choice;
            this.heading = heading;
            this.choices = choices;
            this.defaultChoice = defaultChoice;
        }

        /// <summary>
        /// Builds a Slider entry; choices stay null and defaultChoice stays 0.
        /// </summary>
        public OptionsEntry(string heading, float minValue, float maxValue, int steps)
        {
            this.type = ListMenu.OptionType.Slider;
            this.heading =  heading;
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.steps = steps;
        }
    }

    /// <summary>
    /// Set in Awake to one of the two tables above, and indexed in parallel with lanlevexItems.
    /// </summary>
    ListMenu.ListOptionEntry[] lanlevexOptions;
    GameControl gc;
    GameControl.GameData gd;

    class GameOptions
    {
        public int gameId;
        public ListMenu.ListOptionEntry[] optionEntries;       

        /// <summary>
        /// Pairs a game id with the option table used for that game.
        /// </summary>
        public GameOptions(int gameId, ListMenu.ListOptionEntry[] optionEntries)
        {
            this.gameId = gameId;
            this.optionEntries = optionEntries;
        }
    }

    GameOptions miscMenu;

    void Awake()
    {
        this.gc = GameControl.control;
        this.gd = GameControl.control.gameData;

        // Set menu to be a child of the overlay canvas.
        this.transform.SetParent(this.gd.overlayCanvas.transform, false);

        // Adjust the size of the video options per aspect ratio.
        RectTransform rt = GetComponent<RectTransform>();

        Vector2 offsetMin = rt.offsetMin;
        Vector2 offsetMax = rt.offsetMax;

        // Lerp clamps aspectNormal to 0..1. For example, 0.5 gives a left offset of 54 + 0.5 × 17
        // = 62.5 and a right inset of 484 + 0.5 × 10 = 489. The right inset is negated because
        // offsetMax is measured back from the top-right anchor.
        offsetMin.x = Mathf.Lerp(optionsLeftMin, optionsLeftMax, this.gd.aspectNormal);
        offsetMax.x = -Mathf.Lerp(optionsRightMin, optionsRightMax, this.gd.aspectNormal);

        rt.offsetMin = offsetMin;
        rt.offsetMax = offsetMax;

        // Find the appropriate option for the current selected game.
        if(GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.GameCategory.Lanlevex2600))
            this.lanlevexOptions = lanlevex2600Options;

        else if(GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.GameCategory.Lanlevex5200))
            this.lanlevexOptions = lanlevex5200Options;
    }

    /// <summary>
    /// Runs once, from the first Update; the spawned panel is parented to the overlay canvas, not
    /// to this object.
    /// </summary>
    void Initialize()
    {
        // Spawn the button panel.
        buttonPanelObject = GameObject.Instantiate(this.lanlevexButtonPanelPrefab);
        buttonPanelObject.transform.SetParent(this.gd.overlayCanvas.transform, false);
        buttonPanel = buttonPanelObject.GetComponent<ButtonPanel>();
        buttonPanel.SetPersistentHighlight(false);
        buttonPanel.SetCallback(OnButtonClick);
        buttonPanel.SetHighlightCallback(OnHighlight);

        // With a single option, the hint about moving between settings is left out, matching
        // CheckDigitalInput, which ignores Up and Down in that case.
        this.gd.menuHintBar.SetHintBar(this.lanlevexOptions.Length > 1 ? displayHintItems : displayOnEntryHintItems, false);
    }

    string[] displayOnEntryHintItems = new string[]
    {
        "Press ~H to adjust the selected setting",
        "Press ~B to go back"
    };

    string[] displayHintItems = new string[]
    {
        "Select a setting by pressing ~V",
        "Press ~H to adjust the selected setting",
        "Press ~B to go back"
    };

	// Update is called once per frame
	void Update() 
	{
        // Wait for UI to be ready.
        if(!this.isReady)
        {
            Initialize();
            this.isReady = true;
        }	
        else
        {
            // Building the menu waits for the button panel to become ready, which may take several
            // frames after Initialize.
            if(!hasStarted && buttonPanel.isReady)
            {
                // Create the items in the list.
                ConstructMenu();
              
                // Set the animator to play when we are ready.
                GetComponent<Animator>().Play("Lanlevex2600OptionsShow");
                buttonPanel.Show();
                this.hasStarted = true;
            }
            else if(!this.gameObject.IsAnimating())
            {
                // Input is polled only once the show animation has finished.
                CheckDigitalInput();

                Animator animator = this.gameObject.GetComponent<Animator>();
                
                if(animator != null)
                {
                    AnimatorStateInfo animatorInfo = animator.GetCurrentAnimatorStateInfo(0);

                    // A normalizedTime of 1 or more means the hide clip has played through at
                    // least once.
                    if(animatorInfo.IsName("Lanlevex2600OptionsHide") && 
                        animatorInfo.normalizedTime >= 1.0f)
                    {
                        // This menu is no longer needed, so we destroy it.
                        GameObject.Destroy(this.gameObject);
                        // The button panel is not a child of this object, so it has to be
                        // destroyed separately.
                        GameObject.Destroy(this.buttonPanelObject);
                    }
                }
            }
        }
	}

    void CheckDigitalInput()
    {
        // While a popup is open, this menu ignores all input.
        if(ButtonPanel.isPopupActive)
            return;

        UIAction action;

        action = UIControl.GetAction();

        switch(action)
        {
            case UIAction.Back:
                // Go Back.
                OnButtonClick("Back", 0);
                break;

            case UIAction.Left:
                // Adjust option.
                OnClick(this.listButtonPanel.GetSelectedButtonName() + ":" + "Left", this.listButtonPanel.GetSelectedButtonOrdinal());
                break;

            case UIAction.Right:
                // Adjust option.
                OnClick(this.listButtonPanel.GetSelectedButtonName() + ":" + "Right", this.listButtonPanel.GetSelectedButtonOrdinal());
                break;

            case UIAction.Down:
                // Moving the cursor is pointless with one option, so no sound plays and nothing
                // happens.
                if (lanlevexOptions.Length > 1)
                {
                    this.gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                    this.listButtonPanel.NextButton(false);
                }
                break;

            case UIAction.Up:
                if (lanlevexOptions.Length > 1)
                {
                    this.gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                    this.listButtonPanel.PrevButton(false);
                }
                break;
        }
    }

    void ConstructMenu()
    {
        List<ListMenu.ListOptionEntry>  items = new List<ListMenu.ListOptionEntry>();

        for(int i = 0; i < this.lanlevexOptions.Length; ++i)
        {
            items.Add(this.lanlevexOptions[i]);
        }

        // The local items list is not used; the menu is created straight from lanlevexOptions, so
        // lanlevexItems indices line up with lanlevexOptions.
        this.lanlevexItems = this.gd.listMenu.Create(this.lanlevexOptions, this.OnClick, out this.listViewPanel);

        // Destroy the Animator so we don't have conflicts with animation.
        GameObject.Destroy(this.listViewPanel.GetComponent<Animator>());

        // Parent it to this object.
        this.listViewPanel.transform.SetParent(this.transform, false);

        // Need the List button panel.
        this.listButtonPanel = this.listViewPanel.transform.FindChild("Frame/Menu Frame_ignore/Window/ScrollPane").gameObject.GetComponent<ButtonPanel>();
        // Moving the highlight in the list plays the cursor sound through OnHighlight.
        this.listButtonPanel.SetHighlightCallback(OnHighlight);

        // Grab the scroll up/down buttons and remove auto Detect and FOCUS callbacks. Set to default none.
        ButtonPanel bp = this.listViewPanel.transform.FindChild("Frame").gameObject.GetComponent<ButtonPanel>();
        // The frame panel stops detecting buttons on its own and is reset. Its Up and Down arrows
        // are hidden, and its selection is set to "None" so it does not hold focus. Any button
        // events it still raises go to OnClick.
        bp.autoDetectButtons = false;
        bp.SetPersistentHighlight(false);
        bp.SetHighlightCallback(OnHighlight);
        bp.SetCallback(OnClick);
        bp.ResetButtons();
        bp.SetActive("Up", false);
        bp.SetActive("Down", false);
        bp.SelectButton("None");

        // Set size to fill the options menu
        RectTransform rt = this.listViewPanel.GetComponent<RectTransform>();

        // Anchors span the whole parent and the offsets are zero, so the list fills this panel
        // exactly.
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;

        // Stored values are loaded only after the list items exist, because FetchOptions writes
        // into lanlevexItems.
        FetchOptions();
    }

    /// <summary>
    /// Updates only direct children whose Text object name contains "Setting_", and skips sliders.
    /// choice must be a valid index into that option's choices.
    /// </summary>
    void ChangeOptionText(int optionIndex, int choice)
    {
        foreach (Transform t in lanlevexItems[optionIndex].entryObject.transform)
        {
            Text textComponent = t.gameObject.GetComponent<Text>();

            if (textComponent != null)
            {
                if (this.lanlevexOptions[optionIndex].type != ListMenu.OptionType.Slider)
                {
                    if(t.gameObject.name.Contains("Setting_"))
                       textComponent.text = this.lanlevexOptions[optionIndex].choices[choice];
                }
            }
        }
    }

    /// <summary>
    /// Moves the right edge of the slider fill to match sliderValue. steps must be at least 2,
    /// because the width is divided by steps - 1.
    /// </summary>
    void ChangeOptionSlider(ListMenu.OptionListItem item)
    {
        RectTransform sliderBGTransform = null;

        // First get the Background of the Slider.
        foreach (Transform t in item.entryObject.transform)
        {
            if (t.name.Contains("SliderBG_"))
            {
                sliderBGTransform = t.gameObject.GetComponent<RectTransform>();
                break;
            }
        }

        if (sliderBGTransform == null)
            return;

        foreach(Transform t in item.entryObject.transform)
        {
            if(t.name.Contains("Slider_"))
            {
                RectTransform sliderTransform = t.gameObject.GetComponent<RectTransform>();

                // Example: a background 300 wide with 4 steps gives step = 100; sliderValue 1 puts
                // the edge at bg.offsetMax.x - (4 - 1 - 1) × 100 = bg.offsetMax.x - 200.
                float step = sliderBGTransform.rect.width / (item.steps - 1);
                float nv = sliderBGTransform.offsetMax.x - (item.steps - 1 - item.sliderValue) * step;
                // Interpolated between 647 and 1043 by the aspect ratio, in the same way as the
                // panel offsets.
                float sliderRightEdgeLimit = Mathf.Lerp(sliderRightEdgeLimitMin, sliderRightEdgeLimitMax, gd.aspectNormal);

                // At value 1 only, the fill's right edge may not go further left than
                // -sliderRightEdgeLimit.
                if (item.sliderValue == 1 && nv < -sliderRightEdgeLimit)
                    nv = -sliderRightEdgeLimit;

                sliderTransform.offsetMax = new Vector2(nv, sliderTransform.offsetMax.y);

                // At value 0 the fill is hidden completely rather than drawn with zero width.
                t.gameObject.GetComponent<CanvasGroup>().alpha = (item.sliderValue == 0 ? 0 : 1);
            }
        }
    }

    /// <summary>
    /// Option order here must match the order of lanlevex2600Options or lanlevex5200Options, since items
    /// are addressed by index.
    /// </summary>
    void FetchOptions()
    {
        int value;

        if(GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.GameCategory.Lanlevex2600))
        {
            // Each stored value is used directly as the choice index and shown at once.
            this.gc.GetGameOption(GameControl.OptionId.GameSelection, out value);
            this.lanlevexItems[0].choice = value;
            ChangeOptionText(0, this.lanlevexItems[0].choice);

            this.gc.GetGameOption(GameControl.OptionId.Flicker, out value);
            this.lanlevexItems[1].choice = value;
            ChangeOptionText(1, this.lanlevexItems[1].choice);
        }
        else if(GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.GameCategory.Lanlevex5200))
        {
            this.gc.GetGameOption(GameControl.OptionId.Lanlevex5200_HideTitleScreenSetting, out value);
            this.lanlevexItems[0].choice = value;
            ChangeOptionText(0, this.lanlevexItems[0].choice);

            this.gc.GetGameOption(GameControl.OptionId.Lanlevex5200_HideKeyPadSetting, out value);
            this.lanlevexItems[1].choice = value;
            ChangeOptionText(1, this.lanlevexItems[1].choice);

            this.gc.GetGameOption(GameControl.OptionId.Lanlevex5200_KeypadLabelSetting, out value);
            this.lanlevexItems[2].choice = value;
            ChangeOptionText(2, this.lanlevexItems[2].choice);
        }
    }

    /// <summary>
    /// Writes the current choices back to the same option ids and positions that FetchOptions read
    /// from, then persists them with SaveSettings.
    /// </summary>
    void StoreOptions()
    {
        if (GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.GameCategory.Lanlevex2600))
        {
            this.gc.SetGameOption(GameControl.OptionId.GameSelection, this.lanlevexItems[0].choice);
            this.gc.SetGameOption(GameControl.OptionId.Flicker, this.lanlevexItems[1].choice);
        }
        else if (GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.GameCategory.Lanlevex5200))
        {
            this.gc.SetGameOption(GameControl.OptionId.Lanlevex5200_HideTitleScreenSetting, this.lanlevexItems[0].choice);
            this.gc.SetGameOption(GameControl.OptionId.Lanlevex5200_HideKeyPadSetting, this.lanlevexItems[1].choice);
            this.gc.SetGameOption(GameControl.OptionId.Lanlevex5200_KeypadLabelSetting, this.lanlevexItems[2].choice);

        }

        this.gc.SaveSettings();
    }

    void OnHighlight(ButtonPanel panel, string buttonName)
    {
        this.gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
    }

    /// <summary>
    /// Handles buttons from the spawned button panel, and Back from the keyboard or controller.
    /// </summary>
    void OnButtonClick(string buttonName, int id)
    {
        // If a popup is active, then do not continue any button events.
        if (ButtonPanel.isPopupActive)
            return;

        // If we are animating, do not accept input.
        if(this.gameObject.IsAnimating())
            return;
        
        switch (buttonName)
        {
            case "Back":
                // Back does nothing when there is no cabinet select. Otherwise it stores options
                // before the hide animation starts; Update destroys the panel once the hide
                // animation finishes.
                if (this.gd.cabinetSelect != null)
                {
                    this.gc.audioManager.PlayUISound(AudioManager.SOUND_Transition);
                    StoreOptions();
                    this.buttonPanel.Hide();
                    GetComponent<Animator>().Play("Lanlevex2600OptionsHide");
                    this.gd.mainOptions.OnBack();
                }
                break;

            // Defaults are only shown here; they are saved only when Back is pressed.
            case "Default":
                SetOptionsToDefaults();
                break;
        }
    }

    void OnClick(string buttonName, int id)
    {
        // If a popup is active, then do not continue any button events.
        if (ButtonPanel.isPopupActive)
            return;

        // If we are animating, do not accept input.
        if (this.gameObject.IsAnimating())
            return;

        // Is this a Left or Right button press?
        if (buttonName.Contains("Left") || buttonName.Contains("Right"))
        {
            // "Left" is checked first, so a name containing both words steps left.
            int step = buttonName.Contains("Left") ? -1 : 1;

            this.gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);

            switch (this.lanlevexItems[id].type)
            {
                case ListMenu.OptionType.Choice:

                    // Choices wrap around. With 3 choices, Left from 0 gives -1, which becomes 2;
                    // Right from 2 gives 3, which becomes 0.
                    this.lanlevexItems[id].choice += step;
                    if (this.lanlevexItems[id].choice < 0)
                        this.lanlevexItems[id].choice = this.lanlevexOptions[id].choices.Length - 1;
                    if (this.lanlevexItems[id].choice > this.lanlevexOptions[id].choices.Length - 1)
                        this.lanlevexItems[id].choice = 0;

                    ChangeOptionText(id, this.lanlevexItems[id].choice);
                    break;

                case ListMenu.OptionType.Slider:
                    // Sliders clamp instead of wrapping: with 5 steps the value stays within 0 to
                    // 4.
                    this.lanlevexItems[id].sliderValue += step;
                    if (this.lanlevexItems[id].sliderValue < 0)
                        this.lanlevexItems[id].sliderValue = 0;
                    if (this.lanlevexItems[id].sliderValue > this.lanlevexOptions[id].steps - 1)
                        this.lanlevexItems[id].sliderValue = this.lanlevexOptions[id].steps - 1;

                    ChangeOptionSlider(this.lanlevexItems[id]);
                    break;
            }
        }
        else if (buttonName.Contains("Up"))
        {
            this.gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
            // Up and Down names come from the frame panel's buttons, through the callback set in
            // ConstructMenu.
            this.listButtonPanel.PrevButton(false);
        }
        else if (buttonName.Contains("Down"))
        {
            this.gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
            this.listButtonPanel.NextButton(false);
        }
    }

    /// <summary>
    /// Resets only choice values, and redraws each option's text; slider values are left unchanged.
    /// </summary>
    void SetOptionsToDefaults()
    {
        for (int i = 0; i < this.lanlevexItems.Length; ++i)
        {
            this.lanlevexItems[i].choice = this.lanlevexItems[i].defaultChoice;
            ChangeOptionText(i, this.lanlevexItems[i].choice);
        }
    }

    /// <summary>
    /// Pairs of endpoints that are interpolated by gd.aspectNormal for the panel offsets and the
    /// slider limit.
    /// </summary>
    const float optionsLeftMin = 54;
    const float optionsLeftMax = 71;
    const float optionsRightMin = 484;
    const float optionsRightMax = 494;
    const float sliderRightEdgeLimitMin = 647;
    const float sliderRightEdgeLimitMax = 1043;
    
    // Grids
    GameObject buttonPanelObject;
    GameObject listViewPanel;
    ButtonPanel buttonPanel;
    ButtonPanel listButtonPanel;

    /// <summary>
    /// Null until ConstructMenu runs; index i matches lanlevexOptions[i].
    /// </summary>
    ListMenu.OptionListItem [] lanlevexItems;
    /// <summary>
    /// Set after Initialize has run on the first Update.
    /// </summary>
    bool isReady = false;
    /// <summary>
    /// Set once the menu is built and the show animation has started.
    /// </summary>
    bool hasStarted =  false;
}
