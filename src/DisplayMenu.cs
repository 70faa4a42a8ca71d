/*
 * Runs the display settings screen: it builds a list menu of bezel art, scanlines, vector display
 * mode, full screen and resolution, lets the player cycle the values with digital input, and
 * writes them to GameControl when leaving. Update drives a fixed sequence across frames: create
 * the button panel, wait until it reports ready, build the list and play the show animation, then
 * handle input until the hide animation finishes and both objects are destroyed. Edits stay in
 * displayItems until StoreOptions copies them into the game options on Back, and only then is the
 * screen mode changed if needed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DisplayMenu : MonoBehaviour
{
    /// <summary>
    /// Left and right inset ranges for the panel. Awake interpolates between min and max by
    /// gd.aspectNormal; for example, 0.5 gives a left inset of 62.5 and a right inset of 489.
    /// </summary>
    const float optionsLeftMin = 54f;
    const float optionsLeftMax = 71f;
    // right edge arrow x position
    const float optionsRightMin = 484f;
    const float optionsRightMax = 494f;
    // rightmost edge the slider can be drawn to
    const float sliderRightEdgeLimitMin = 647f;
    const float sliderRightEdgeLimitMax = 1043f;

    // main (display) options
    ListMenu.ListOptionEntry[] displayOptions = new ListMenu.ListOptionEntry[] { new ListMenu.ListOptionEntry("Arcade Bezel Art", new string[] { "On", "Off" }, 0),
                                                                               new ListMenu.ListOptionEntry("Scanlines", new string[] { "On", "Off" }, 0),
                                                                               new ListMenu.ListOptionEntry("Vector Game Display", new string[] { "Option 0", "Option 1", "Option 2", "Option 3", "Option 4" }, 0),
                                                                               new ListMenu.ListOptionEntry("Full Screen", new string[] { "On", "Off" }, 1) };
    string[] displayHintItems = new string[] { "Select a setting by pressing ~V",
                                               "Press ~H to adjust the selected setting",
                                               "Press ~B to go back" };

    /// <summary>
    /// Indices into both displayOptions and displayItems. OPTION_Resolution is 4 because
    /// ConstructMenu appends the resolution entry after the four fixed entries, and the
    /// displayOptions[2] used in Awake is the same slot as OPTION_VectorMode.
    /// </summary>
    const int OPTION_Bezel = 0;
    const int OPTION_Scanlines = 1;
    const int OPTION_VectorMode = 2;
    const int OPTION_FullScreen = 3;
    const int OPTION_Resolution = 4;

    public GameObject displayButtonPanelPrefab;

    GameControl gc;
    GameControl.GameData gd;

    GameOptions miscMenu = null;

    GameObject buttonPanelObject;
    GameObject listViewPanel;

    ButtonPanel buttonPanel;
    ButtonPanel listButtonPanel;

    ListMenu.OptionListItem[] displayItems;

    /// <summary>
    /// Parallel to the resolution entry's choice strings, so a choice index picks the Resolution
    /// that StoreOptions applies.
    /// </summary>
    Resolution[] resolutions;
    int defaultResolution;
    int fullScreenCached;

    bool wasFullScreen;
    bool isListPanelInitialized;

    /// <summary>
    /// isReady and hasStarted gate the one-time setup steps in Update, so ConstructMenu, which
    /// appends to displayOptions, runs only once per menu instance.
    /// </summary>
    bool isReady = false;
    bool hasStarted = false;

    /// <summary>
    /// Docks the panel on the overlay canvas and sizes it for the current aspect. It then replaces
    /// the placeholder vector-mode choices with the list from VectorParam.Load, localizing each
    /// entry in place.
    /// </summary>
    void Awake()
    {
        gc = GameControl.control;
        gd = GameControl.control.gameData;

        transform.SetParent(gd.overlayCanvas.transform, false);
        RectTransform r;
        Vector2 rectOffsetMin;
        Vector2 rectOffsetMax;

        r = GetComponent<RectTransform>();
        rectOffsetMin = r.offsetMin;
        rectOffsetMax = r.offsetMax;
        rectOffsetMin.x = Mathf.Lerp(optionsLeftMin, optionsLeftMax, gd.aspectNormal);
        rectOffsetMax.x = -Mathf.Lerp(optionsRightMin, optionsRightMax, gd.aspectNormal);
        r.offsetMin = rectOffsetMin;
        r.offsetMax = rectOffsetMax;

        displayOptions[2].choices = VectorParam.Load("asteroids-vector");
        for(int i = 0; i < displayOptions[2].choices.Length; i++)
        {
            displayOptions[2].choices[i] = FOCAL_Lanlevex.Loc(displayOptions[2].choices[i]);
        }
    }

    class OptionsEntry
    {
        public ListMenu.OptionType type;
        public string heading;

        // for choice
        public string[] choices;

        // for slider
        public float minValue;
        public float maxValue;
        public int steps;

        public int defaultChoice;

        /// <summary>
        /// Localizes the heading and every choice. The choices array is written in place, so the
        /// caller's array is changed too.
        /// </summary>
        public OptionsEntry(string heading, string[] choices, int defaultChoice)
        {
            this.type = ListMenu.OptionType.Choice;
            this.heading = FOCAL_Lanlevex.Loc(heading);
            this.choices = choices;
            for (int i = 0; i < this.choices.Length; i++)
            {
                this.choices[i] = FOCAL_Lanlevex.Loc(choices[i]);
            }
            this.defaultChoice = defaultChoice;
        }

        public OptionsEntry(string heading, float minValue, float maxValue, int steps)
        {
            this.type = ListMenu.OptionType.Slider;
            this.heading = FOCAL_Lanlevex.Loc(heading);
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.steps = steps;
        }
    }

    class GameOptions
    {
        public int gameId;
        public ListMenu.ListOptionEntry[] optionEntries;

        public GameOptions(int gameId, ListMenu.ListOptionEntry[] optionEntries)
        {
            this.gameId = gameId;
            this.optionEntries = optionEntries;
        }
    }

    /// <summary>
    /// Creates the button panel on the overlay canvas rather than under this object, which is why
    /// Update destroys it explicitly, and wires its click and highlight callbacks.
    /// </summary>
    void Initialize()
    {
        buttonPanelObject = Instantiate(displayButtonPanelPrefab);
        buttonPanelObject.transform.SetParent(gd.overlayCanvas.transform, false);
        buttonPanel = buttonPanelObject.GetComponent<ButtonPanel>();
        buttonPanel.SetPersistentHighlight(false);
        buttonPanel.SetCallback(OnButtonClick);
        buttonPanel.SetHighlightCallback(OnHighlight);

        gd.menuHintBar.SetHintBar(displayHintItems, false);
    }

    void Update()
    {
        // The first frame only creates the button panel; building the list waits for a later frame
        // on which the panel reports ready.
        if (!isReady)
        {
            Initialize();
            isReady = true;
            return;
        }

        if (!hasStarted && buttonPanel.isReady)
        {
            ConstructMenu();
            GetComponent<Animator>().Play("DisplayMenuShow");
            buttonPanel.Show();
            hasStarted = true;
            return;
        }

        // Input is ignored while any animation plays, including the show animation started above.
        if (gameObject.IsAnimating())
        {
            return;
        }

        CheckDigitalInput();

        // Once the hide animation has run to its end, the menu and the separately parented button
        // panel are both destroyed.
        Animator animator = gameObject.GetComponent<Animator>();
        if (animator != null)
        {
            AnimatorStateInfo animatorState = animator.GetCurrentAnimatorStateInfo(0);
            if (animatorState.IsName("DisplayMenuHide"))
            {
                if (animatorState.normalizedTime >= 1f)
                {
                    Destroy(gameObject);
                    Destroy(buttonPanelObject);
                }
            }
        }
    }

    /// <summary>
    /// Skipped while a popup is open. Left and Right append a suffix to the selected button's name
    /// and pass its ordinal as the option index, so button ordinals must match displayItems
    /// indices.
    /// </summary>
    void CheckDigitalInput()
    {
        if (ButtonPanel.isPopupActive)
        {
            return;
        }

        UIAction action = UIControl.GetAction();
        switch (action)
        {
			case UIAction.Back:
				OnButtonClick("Back", 0);
				break;
            case UIAction.Left:
                OnClick(listButtonPanel.GetSelectedButtonName() + ":Left", listButtonPanel.GetSelectedButtonOrdinal());
                break;
            case UIAction.Right:
                OnClick(listButtonPanel.GetSelectedButtonName() + ":Right", listButtonPanel.GetSelectedButtonOrdinal());
                break;
            case UIAction.Down:
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                    listButtonPanel.NextButton(false);
                }
                break;
            case UIAction.Up:
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                    listButtonPanel.PrevButton(false);
                }
                break;
        }
    }

    bool LikelyAcceptable(Resolution res, Resolution topres)
    {
        // same as this one
        if (res.width == topres.width && res.height == topres.height)
        {
            return true;
        }

        // larger than top resolution
        if (res.width > topres.width && res.height > topres.height)
        {
            return true;
        }

        // within ten percent
        float w = (float)(topres.width - res.width) / (float)(topres.width);
        if (w <= 0.1f)
        {
            return false;
        }
        float h = (float)(topres.height - res.height) / (float)(topres.height);
        if (h <= 0.1f)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Copies the four fixed options, then appends a Resolution choice built from
    /// Screen.resolutions. It preselects the entry whose size equals the current window; when
    /// several refresh rates share that size the last one wins, and entry 0 is used when none
    /// match.
    /// </summary>
    void ConstructMenu()
    {
        List<ListMenu.ListOptionEntry> optEntry = new List<ListMenu.ListOptionEntry>();

        foreach (ListMenu.ListOptionEntry o in displayOptions)
            optEntry.Add(o);

        Resolution[] allres = Screen.resolutions;

        int closestres = 0;
        int nativeres = 0;

        string all = string.Empty;

        int selectedWidth, selectedHeight;
        gc.GetGameOption(GameControl.OptionId.DisplayWidth, out selectedWidth);
        gc.GetGameOption(GameControl.OptionId.DisplayHeight, out selectedHeight);

        // This first pass only builds a log listing every mode, marking the current window size
        // and the desktop resolution.
        for (int r = 0; r < allres.Length; r++)
        {
            all += allres[r].ToString();
            if (allres[r].width == Screen.width &&
                allres[r].height == Screen.height)
            {
                closestres = r;
                all += " (default)";
            }

            if (allres[r].width == Screen.currentResolution.width)
            {
                if (allres[r].height == Screen.currentResolution.height)
                {
                    nativeres = r;
                    all += " (desktop)";
                }
            }
            all += "\n";
        }

        print("All:\n" + all);

        int allUsable = 0;
        all = string.Empty;
        // No entry is filtered out, so allUsable equals allres.Length, and rs and resolutions line
        // up one-to-one with Screen.resolutions.
        for (int r = 0; r < allres.Length; r++)
        {
            {
               all += allres[r].ToString() + "\n";
                allUsable++;
            }
        }

        print("Culled:\n" + all);

        string[] rs = new string[allUsable];

        resolutions = new Resolution[allUsable];

        int index = 0;
        int usableindex = 0;

        all = string.Empty;
        for (int r = 0; r < allres.Length; r++)
        {
            // usableindex still equals r here, so index becomes the position of the
            // window-matching mode.
            if (r == closestres)
            {
                index = usableindex;
            }

            {
                all += allres[r].ToString() + "\n";
                rs[usableindex] = allres[r].ToString();
                resolutions[usableindex] = allres[r];
                usableindex++;
            }
        }

        print("Final:\n" + all);

        ListMenu.ListOptionEntry res = new ListMenu.ListOptionEntry("Resolution", rs, index);
        optEntry.Add(res);
        // The expanded array replaces displayOptions so that OnClick and ChangeOptionText can
        // address the resolution entry at OPTION_Resolution.
        displayOptions = optEntry.ToArray();

        displayItems = gd.listMenu.Create(displayOptions, OnClick, out listViewPanel);

        // The list view's own Animator is removed and the list is parented under this panel, so it
        // shows and hides with this object's animation.
        Destroy(listViewPanel.GetComponent<Animator>());
        listViewPanel.transform.SetParent(transform, false);

        // The scroll pane's ButtonPanel holds the option rows and is the one moved by Up, Down,
        // Left and Right. The frame's ButtonPanel routes its clicks to OnClick and starts with
        // nothing selected.
        listButtonPanel = listViewPanel.transform.FindChild("Frame/Menu Frame_ignore/Window/ScrollPane").gameObject.GetComponent<ButtonPanel>();
        listButtonPanel.SetHighlightCallback(OnHighlight);

        ButtonPanel buttonPanel = listViewPanel.transform.FindChild("Frame").gameObject.GetComponent<ButtonPanel>();
        buttonPanel.SetPersistentHighlight(false);
        buttonPanel.SetHighlightCallback(OnHighlight);
        buttonPanel.SetCallback(OnClick);
        buttonPanel.SelectButton("None");

        // Anchors are stretched to the parent with zero offsets, so the list fills this panel.
        RectTransform rect = listViewPanel.GetComponent<RectTransform>();

        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        rect.offsetMin = Vector2.zero;
        rect.offsetMax = Vector2.zero;

        // Runs last because it writes into displayItems, which exists only after Create.
        FetchOptions();
    }

    /// <summary>
    /// Updates the text of each direct child of the option row whose name contains Setting_; slider
    /// rows are left alone. choice must be a valid index into that option's choices.
    /// </summary>
    void ChangeOptionText(int optionIndex, int choice)
    {
        foreach (Transform t in displayItems [optionIndex].entryObject.transform)
        {
            Text text = t.gameObject.GetComponent<Text>();
            if (text != null)
            {
                if (displayOptions[optionIndex].type != ListMenu.OptionType.Slider && t.gameObject.name.Contains("Setting_"))
                {
                    text.text = displayOptions[optionIndex].choices[choice];
                }
            }
        }
    }

    /// <summary>
    /// Sizes the fill bar by moving its right edge left from the background's right edge by one
    /// step width per unfilled step. For example, a 400-wide background with 5 steps gives a step
    /// width of 100, and sliderValue 2 puts the edge 200 left of the background's right offset.
    /// Assumes steps is at least 2, since the step width divides by steps - 1. Without a SliderBG_
    /// child, the row is left unchanged.
    /// </summary>
    void ChangeOptionSlider(ListMenu.OptionListItem item)
    {
        RectTransform sliderBG = null;

        // get rectangle for background
        foreach (Transform t in item.entryObject.transform)
        {
            if (t.name.Contains("SliderBG_"))
            {
                sliderBG = t.gameObject.GetComponent<RectTransform>();
                break;
            }
        }

        if (sliderBG == null)
            return;

        // find and adjust the slider
        foreach (Transform t in item.entryObject.transform)
        {
            if (t.name.Contains("Slider_"))
            {
                RectTransform slider = t.gameObject.GetComponent<RectTransform>();

                float width = sliderBG.rect.width / (item.steps - 1);
                float offset = sliderBG.offsetMax.x - ((item.steps - 1 - item.sliderValue) * width);

                // The edge limit also scales with the aspect ratio, and it is applied only when
                // sliderValue is 1.
                float maxOffset = Mathf.Lerp(sliderRightEdgeLimitMin, sliderRightEdgeLimitMax, gd.aspectNormal);

                if (item.sliderValue == 1 && offset < -maxOffset)
                {
                    offset = -maxOffset; // hack to deal with tiny rounding errors late in the computation      
                }

                slider.offsetMax = new Vector2(offset, slider.offsetMax.y);
                // too small to see, so don't render the slider
                t.gameObject.GetComponent<CanvasGroup>().alpha = (item.sliderValue != 0) ? 1 : 0; 
            }
        }
    }

    /// <summary>
    /// Loads the stored options into the rows. For the On/Off options choice 0 means On, so true
    /// maps to 0 and false to 1. The vector mode value is used directly as the choice index, and
    /// the resolution row is not touched here.
    /// </summary>
    void FetchOptions()
    {
        int intValue;
        bool boolValue;
        
        // bezel
        gc.GetGameOption(GameControl.OptionId.BorderArt, out boolValue);
        displayItems[OPTION_Bezel].choice = boolValue ? 0 : 1;
        ChangeOptionText(OPTION_Bezel, displayItems[OPTION_Bezel].choice);
        
        // scanlines
        gc.GetGameOption(GameControl.OptionId.Scanlines, out boolValue);
        displayItems[OPTION_Scanlines].choice = boolValue ? 0 : 1;
        ChangeOptionText(OPTION_Scanlines, displayItems[OPTION_Scanlines].choice);

        // vector display
        gc.GetGameOption(GameControl.OptionId.VectorDisplayMode, out intValue);
        displayItems[OPTION_VectorMode].choice = intValue;
        ChangeOptionText(OPTION_VectorMode, displayItems[OPTION_VectorMode].choice);

        // full screen
        gc.GetGameOption(GameControl.OptionId.FullScreen, out wasFullScreen);
        displayItems[OPTION_FullScreen].choice = wasFullScreen ? 0 : 1;
        ChangeOptionText(OPTION_FullScreen, displayItems[OPTION_FullScreen].choice);

        fullScreenCached = wasFullScreen ? 0 : 1;
    }

    /// <summary>
    /// Writes every row back to GameControl, mapping choice 0 to true for the On/Off rows, and
    /// stores the chosen mode's width, height and refresh rate.
    /// </summary>
    void StoreOptions()
    {
        // resolution
        int f = displayItems[OPTION_Resolution].choice;

        int width = resolutions[f].width;
        int height = resolutions[f].height;
        int refreshRate = resolutions[f].refreshRate;

        int currentRefreshRate;
        gc.GetGameOption(GameControl.OptionId.RefreshRate, out currentRefreshRate);

        bool isFullScreen = (displayItems[OPTION_FullScreen].choice == 0);

        gc.SetGameOption(GameControl.OptionId.BorderArt, displayItems[OPTION_Bezel].choice == 0);
        gc.SetGameOption(GameControl.OptionId.Scanlines, displayItems[OPTION_Scanlines].choice == 0);
        gc.SetGameOption(GameControl.OptionId.VectorDisplayMode, displayItems[OPTION_VectorMode].choice);

        gc.SetGameOption(GameControl.OptionId.FullScreen, isFullScreen);
        gc.SetGameOption(GameControl.OptionId.DisplayWidth, width);
        gc.SetGameOption(GameControl.OptionId.DisplayHeight, height);
        gc.SetGameOption(GameControl.OptionId.RefreshRate, refreshRate);

        // The mode is switched only when full screen or size differs from the live screen. A
        // change of refresh rate alone is stored but not applied here.
        if(isFullScreen != Screen.fullScreen || width != Screen.width || height != Screen.height)
        {
            gc.SetResolution(width, height, isFullScreen, refreshRate);
        }

        GameControl.saveCountdown = 5f;

        wasFullScreen = isFullScreen;
    }

    void OnHighlight(ButtonPanel panel, string buttonName)
    {
        gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
    }

    /// <summary>
    /// Ignored during popups or animation. Back does nothing unless gd.cabinetSelect is set;
    /// otherwise it stores the options before starting the hide animation, which Update later
    /// finishes by destroying the menu. Default resets the choices on screen only, and they reach
    /// the game options on the next Back.
    /// </summary>
    void OnButtonClick(string buttonName, int id)
    {
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
        {
            return;
        }

        switch (buttonName)
        {
            case "Back":
                if (gd.cabinetSelect != null)
                {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
                    StoreOptions();
                    buttonPanel.Hide();
                    GetComponent<Animator>().Play("DisplayMenuHide");
                    gd.mainOptions.OnBack();
                }
                break;
            case "Default":
                SetOptionsToDefaults();
                break;
        }
    }

    /// <summary>
    /// Left and Right step the row at index id by -1 or +1. Choices wrap: with two choices, 0 minus
    /// 1 becomes 1 and 1 plus 1 becomes 0. Slider values clamp to 0 through steps - 1 without
    /// wrapping. Up and Down move the highlighted row.
    /// </summary>
    void OnClick(string buttonName, int id)
    {
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
        {
            return;
        }

        if (buttonName.Contains("Left") || buttonName.Contains("Right"))
        {
            int sign = buttonName.Contains("Left") ? -1 : 1;
            switch (displayItems[id].type)
            {
                case ListMenu.OptionType.Choice:
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
                    displayItems[id].choice += sign;
                    if (displayItems[id].choice < 0)
                    {
                        displayItems[id].choice = displayOptions[id].choices.Length - 1;
                    }
                    if (displayItems[id].choice > displayOptions[id].choices.Length - 1)
                    {
                        displayItems[id].choice = 0;
                    }
                    ChangeOptionText(id, displayItems[id].choice);
                    break;
                case ListMenu.OptionType.Slider:
                    displayItems[id].sliderValue += sign;
                    if (displayItems[id].sliderValue < 0)
                    {
                        displayItems[id].sliderValue = 0;
                    }
                    if (displayItems[id].sliderValue > (displayOptions[id].steps - 1))
                    {
                        displayItems[id].sliderValue = (displayOptions[id].steps - 1);
                    }
                    ChangeOptionSlider(displayItems[id]);
                    break;
            }
            if(id == OPTION_FullScreen)
            {
                fullScreenCached = displayItems[OPTION_FullScreen].choice;
            }
        }
        else if (buttonName.Contains("Up"))
        {
            gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
            listButtonPanel.PrevButton(false);
        }
        else if (buttonName.Contains("Down"))
        {
            gc.audioManager.PlayUISound(AudioManager.SOUND_Switch);
            listButtonPanel.NextButton(false);
        }
    }

    /// <summary>
    /// Restores each row's defaultChoice and refreshes its text; nothing is written to GameControl
    /// until StoreOptions runs.
    /// </summary>
    void SetOptionsToDefaults()
    {
        for (int i = 0; i < displayItems.Length; i++)
        {
            displayItems[i].choice = displayItems[i].defaultChoice;
            ChangeOptionText(i, displayItems[i].choice);
        }
    }
}
