/*
 * Builds scrolling list menus from prefabs and localizes their text. Each Create overload
 * instantiates the panel prefab and sizes its ScrollPane child to hold one row per entry. It then
 * stacks one instantiated row per entry downward from the top and fills the row's Text children.
 * Finally it hands the rows to the pane's ButtonPanel, with a scroll step of one row and the
 * caller's callback. The entry classes localize their strings through FOCAL_Lanlevex.Loc when
 * constructed, and InitLanguage sets up that localization once per run. The setting and option
 * overloads also return per-row item objects, indexed like the input entries, so the caller can
 * track each row's current choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListMenu : MonoBehaviour
{
    /// <summary>
    /// Selects how a ListOptionEntry row is built: Choice uses the setting prefab and shows the
    /// chosen text, while Slider uses the slider prefab and leaves the value text as the prefab has
    /// it.
    /// </summary>
    public enum OptionType
    {
        Choice,
        Slider
    }
    
    /// <summary>
    /// Data for one plain button row; id becomes the row object's name with colons removed, and
    /// text is localized once in the constructor.
    /// </summary>
    public class ListMenuEntry
    {
        public string id;
        public string text;
        public int category;
        public int gameId;

        public ListMenuEntry(int gameId, string id, string text, int category)
        {
            this.gameId = gameId;
            this.id = id;
            this.text = FOCAL_Lanlevex.Loc(text);
            this.category = category;
        }
    }

    /// <summary>
    /// Data for one setting row whose displayed value is choices[defaultChoice]. The constructor
    /// may override defaultChoice, and it rewrites the passed choices array in place with localized
    /// strings, so the caller's array changes too.
    /// </summary>
    public class ListSettingEntry
    {
        public string heading;
        public char settingId;
        public string[] choices;
        public int defaultChoice;
        public bool affectsGameplay;

        public ListSettingEntry(char settingId, string heading, string[] choices, int defaultChoice, bool affectsGameplay)
        {
            // Localization must be set up before Loc(null) is asked for the current language
            // below.
            ListMenu.InitLanguage();
            
            // For setting 'T' the default follows the current language: the result of Loc(null) is
            // mapped to a language name (English when no code matches), and the first choice equal
            // to that name becomes the default. If no choice matches, the passed defaultChoice
            // stays. The match runs before the choices are localized, so it compares against the
            // names as passed in.
            if (settingId == 'T') {
                string ls = "English";
                switch (FOCAL_Lanlevex.Loc((string)null))
                {
                    case "de": ls = "German";  break;
                    case "it": ls = "Italian"; break;
                    case "fr": ls = "French";  break;
                    case "es": ls = "Spanish"; break;
                    case "nl": ls = "Dutch";   break;
                }
                for (int i = 0; i < choices.Length; ++i)
                {
                    if (ls == choices[i]) {
                        defaultChoice = i;
                        break;
                    }
                }
            }
            
            this.settingId = settingId;
            this.heading = FOCAL_Lanlevex.Loc(heading);
            this.choices = choices;
            // Localizes each choice in place; this.choices is the same array object the caller
            // passed.
            for (int i = 0; i < this.choices.Length; ++i)
            {
                this.choices[i] = FOCAL_Lanlevex.Loc(choices[i]);
            }
            this.defaultChoice = defaultChoice;
            this.affectsGameplay = affectsGameplay;
        }
    }

    /// <summary>
    /// Runtime state of one row returned by the setting overload of Create; choice starts equal to
    /// defaultChoice.
    /// </summary>
    public class SettingListItem
    {
        public GameObject entryObject;
        
        public int choice;
        public int defaultChoice;
    }

    /// <summary>
    /// Data for an option row, either a choice list or a slider; each constructor sets only the
    /// fields that belong to its type.
    /// </summary>
    public class ListOptionEntry
    {
        public string heading;
        public OptionType type;

        public float minValue;
        public float maxValue;
        public int steps;

        public string[] choices;
        public int defaultChoice;

        /// <summary>
        /// Choice constructor: localizes the heading and every choice in place in the caller's
        /// array. defaultChoice must be a valid index, because Create reads choices[defaultChoice]
        /// for the row text.
        /// </summary>
        public ListOptionEntry(string heading, string[] choices, int defaultChoice)
        {
            type = OptionType.Choice;
            this.heading = FOCAL_Lanlevex.Loc(heading);
            this.choices = choices;
            for (int i = 0; i < this.choices.Length; ++i)
            {
                this.choices[i] = FOCAL_Lanlevex.Loc(choices[i]);
            }
            this.defaultChoice = defaultChoice;
        }

        /// <summary>
        /// Slider constructor: stores the range and step count; Create copies only steps into the
        /// row's item.
        /// </summary>
        public ListOptionEntry(string heading, float minValue, float maxValue, int steps)
        {
            ListMenu.InitLanguage();
            
            type = OptionType.Slider;
            this.heading = FOCAL_Lanlevex.Loc(heading);
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.steps = steps;
        }
    }

    /// <summary>
    /// Runtime state of one option row: the choice fields apply to Choice rows and the slider
    /// fields to Slider rows, where sliderValue starts at steps - 1.
    /// </summary>
    public class OptionListItem
    {
        public GameObject entryObject;

        public OptionType type;
        public float initialWidth;
        public float initialxMax;
        public int sliderValue;
        public int steps; 

        public int choice;
        public int defaultChoice;
    }

    /// <summary>
    /// Font size range for row text; each Create interpolates by the aspect value in game data. For
    /// example, aspectNormal 0.5 gives (int)29.0 = 29, and 0.1 gives 24.2, truncated to 24;
    /// Mathf.Lerp clamps values outside 0 to 1.
    /// </summary>
    const float minFontSize = 23.0f;
    const float maxFontSize = 35.0f;

    public GameObject listViewPanelPrefab;
    public GameObject listViewButtonPrefab;
    public GameObject listViewSettingPrefab;
    public GameObject listViewSpacerPrefab;
    public GameObject listViewMarginPrefab;
    public GameObject listViewSliderPrefab;

    /// <summary>
    /// Margin above and below the rows and gap between rows; each Create resets both to zero before
    /// using them in the height formula.
    /// </summary>
    public float listMenuMargin;
    public float listMenuSpacing;

    /// <summary>
    /// Process-wide flag so that InitLanguage configures localization only on its first call.
    /// </summary>
    private static bool languageSet = false;
    
    /// <summary>
    /// Points FOCAL_Lanlevex at the emulator directory, selects the language "user" and logs the
    /// result of Loc(null); repeated calls return at once. Called by the setting and slider
    /// constructors and before the logo scene changes scenes.
    /// </summary>
    public static void InitLanguage()
    {
        if (languageSet) { return; }
        languageSet = true;
        FOCAL_Lanlevex.FOCAL_LanlevexSetPathFormat(GameControl.DEFAULT_EMULATOR_DIR);
        FOCAL_Lanlevex.FOCAL_SetLanguage("user");
        Debug.Log("Language: " + FOCAL_Lanlevex.Loc(null));
    }

    /// <summary>
    /// Builds a menu of plain buttons and returns the root panel object; clicks reach callback
    /// through the pane's ButtonPanel. The ScrollPane path must exist under the panel prefab, or
    /// the lookup fails with a null reference.
    /// </summary>
    public GameObject Create(ListMenuEntry[] entries, ButtonPanel.ButtonPanelCallback callback)
    {
        // construct menu panel prefab
        GameObject listViewPanel = Instantiate(listViewPanelPrefab);

        // find panel component of menu
        GameObject listViewPanelComponent = listViewPanel.transform.FindChild("Frame/Menu Frame_ignore/Window/ScrollPane").gameObject;

        // get spacing and margin configuration
        GameObject spacer = Instantiate(listViewSpacerPrefab);
        // Spacing and margin are forced to zero, so the spacer instance is only created and
        // destroyed and rows sit flush against each other.
        listMenuSpacing = 0.0f;
        listMenuMargin = 0.0f;
        Destroy(spacer);

        // get height of one button
        GameObject firstButton = Instantiate(listViewButtonPrefab);
        // Row height is measured on a throwaway button instance, because the pane height must be
        // known before any row is placed.
        float entryHeight = firstButton.GetComponent<RectTransform>().rect.height;
        Destroy(firstButton);

        // resize panel for number of buttons
        float panelHeight = listMenuMargin * 2 + entries.Length * (entryHeight + listMenuSpacing) - listMenuSpacing;
        RectTransform rectTransform = listViewPanelComponent.GetComponent<RectTransform>();
        
        rectTransform.sizeDelta = new Vector2 (0, panelHeight);
        listViewPanelComponent.transform.localPosition = Vector3.zero;

        // Rows are placed from the top downward: for 60-high rows positionY goes 0, -60, -120 and
        // so on.
        float positionY = -listMenuMargin;

        // add buttons
        for (int i = 0; i < entries.Length; ++i)
        {
            // create entry button
            GameObject entryObject = Instantiate(listViewButtonPrefab);
            
            // set entry position
            Vector3 position = entryObject.transform.localPosition;
            string name = entries[i].id;
            // Every colon is stripped from id to form the object name, e.g. "a:b:c" becomes "abc".
            while (name.Contains(":")) { name = name.Replace(":", string.Empty); }
            entryObject.name = name;
            position.y = positionY;
            entryObject.transform.localPosition = position;

            // set entry as child of panel
            entryObject.transform.SetParent(listViewPanelComponent.transform, false);

            // set name
            foreach (Transform j in entryObject.transform)
            {
                // Every direct child carrying a Text receives the scaled font size and the entry
                // text, so all text children of a button show the same label.
                Text textComponent = j.gameObject.GetComponent<Text>();
                if (textComponent != null)
                {
                    textComponent.fontSize = (int)Mathf.Lerp(minFontSize, maxFontSize, GameControl.control.gameData.aspectNormal);
                    textComponent.text = entries[i].text;
                }
            }

            positionY -= entryHeight + listMenuSpacing;
        }

        // setup button panel
        ButtonPanel buttonPanel = listViewPanelComponent.GetComponent<ButtonPanel>();
        // ButtonPanel is configured only after every row is parented under the pane. The scroll
        // target is the pane's parent, and each scroll step is one row height.
        buttonPanel.ResetButtons();
        buttonPanel.SetScrollable(listViewPanelComponent.transform.parent.gameObject, null, entryHeight + listMenuSpacing);
        buttonPanel.SetCallback(callback);
        buttonPanel.SetEnable(true);

        return listViewPanel;
    }
    
    /// <summary>
    /// Builds a settings list and returns one SettingListItem per entry at the same index, passing
    /// the root panel out. Rows use the setting prefab: its "Heading_" child shows the heading and
    /// its "Setting_" child the current choice.
    /// </summary>
    public SettingListItem[] Create(ListSettingEntry[] entries, ButtonPanel.ButtonPanelCallback callback, out GameObject listViewPanel)
    {
        SettingListItem[] items = new SettingListItem[entries.Length];
        
        // construct menu panel prefab
        listViewPanel = Instantiate(listViewPanelPrefab);

        // find panel component of menu
        GameObject listViewPanelComponent = listViewPanel.transform.FindChild("Frame/Menu Frame_ignore/Window/ScrollPane").gameObject;

        // get spacing and margin configuration
        GameObject spacer = Instantiate(listViewSpacerPrefab);
        listMenuSpacing = 0.0f;
        listMenuMargin = 0.0f;
        Destroy(spacer);

        // get height of one button
        GameObject firstButton = Instantiate(listViewSettingPrefab);
        float entryHeight = firstButton.GetComponent<RectTransform>().rect.height;
        Destroy(firstButton);

        // resize panel for number of buttons
        float panelHeight = listMenuMargin * 2 + entries.Length * (entryHeight + listMenuSpacing) - listMenuSpacing;
        RectTransform rectTransform = listViewPanelComponent.GetComponent<RectTransform>();

        rectTransform.sizeDelta = new Vector2(0, panelHeight);
        listViewPanelComponent.transform.localPosition = Vector3.zero;

        float positionY = -listMenuMargin;

        // add buttons
        for (int i = 0; i < entries.Length; ++i)
        {
            SettingListItem item = new SettingListItem();
            items[i] = item;
            
            // create entry button
            GameObject entryObject = Instantiate(listViewSettingPrefab);
            item.entryObject = entryObject;
            // choice starts at the entry's default and indexes entries[i].choices below, so it
            // must lie within that array.
            item.defaultChoice = item.choice = entries[i].defaultChoice;

            // set entry position
            Vector3 position = entryObject.transform.localPosition;
            position.y = positionY;
            entryObject.transform.localPosition = position;
            entryObject.name = entries[i].heading;

            // set entry as child of panel
            entryObject.transform.SetParent(listViewPanelComponent.transform, false);

            // set name
            foreach (Transform j in entryObject.transform)
            {
                Text textComponent = j.gameObject.GetComponent<Text>();
                if (textComponent != null)
                {
                    // Children are matched by name substring; a Text whose name contains neither
                    // marker keeps the prefab's text and size.
                    if (j.gameObject.name.Contains("Heading_"))
                    {
                        textComponent.fontSize = (int)Mathf.Lerp(minFontSize, maxFontSize, GameControl.control.gameData.aspectNormal);
                        textComponent.text = entries[i].heading;
                    }
                    if (j.gameObject.name.Contains("Setting_"))
                    {
                        textComponent.fontSize = (int)Mathf.Lerp(minFontSize, maxFontSize, GameControl.control.gameData.aspectNormal);
                        textComponent.text = entries[i].choices[item.choice];
                    }
                }
            }

            positionY -= entryHeight + listMenuSpacing;
        }

        // setup button panel
        ButtonPanel buttonPanel = listViewPanelComponent.GetComponent<ButtonPanel>();
        buttonPanel.ResetButtons();
        buttonPanel.SetScrollable(listViewPanelComponent.transform.parent.gameObject, null, entryHeight + listMenuSpacing);
        buttonPanel.SetCallback(callback);
        buttonPanel.SetEnable(true);

        return items;
    }

    /// <summary>
    /// Builds a list that mixes choice and slider rows, returning one OptionListItem per entry at
    /// the same index and the root panel through the out parameter. Row height is measured from the
    /// setting prefab for both kinds.
    /// </summary>
    public OptionListItem[] Create(ListOptionEntry[] entries, ButtonPanel.ButtonPanelCallback callback, out GameObject listViewPanel)
    {
        OptionListItem[] items = new OptionListItem[entries.Length];

        // construct menu panel prefab
        listViewPanel = Instantiate(listViewPanelPrefab);

        // find panel component of menu
        GameObject listViewPanelComponent = listViewPanel.transform.FindChild("Frame/Menu Frame_ignore/Window/ScrollPane").gameObject;

        // get spacing and margin configuration
        GameObject spacer = Instantiate(listViewSpacerPrefab);
        listMenuSpacing = 0.0f;
        listMenuMargin = 0.0f;
        Destroy(spacer);

        // get height of one button
        GameObject firstButton = Instantiate(listViewSettingPrefab);
        float entryHeight = firstButton.GetComponent<RectTransform>().rect.height;
        Destroy(firstButton);

        // resize panel for number of buttons
        float panelHeight = listMenuMargin * 2 + entries.Length * (entryHeight + listMenuSpacing) - listMenuSpacing;
        RectTransform rectTransform = listViewPanelComponent.GetComponent<RectTransform>();

        rectTransform.sizeDelta = new Vector2(0, panelHeight);
        listViewPanelComponent.transform.localPosition = Vector3.zero;

        float positionY = -listMenuMargin;

        // add buttons
        for (int i = 0; i < entries.Length; ++i)
        {
            GameObject entryObject = null;
            OptionListItem item = new OptionListItem();
            items[i] = item;

            // depending on type of setting, create entry button
            switch (entries[i].type)
            {
                case OptionType.Choice:
                    entryObject = Instantiate(listViewSettingPrefab);
                    item.type = OptionType.Choice;
                    item.entryObject = entryObject;
                    item.defaultChoice = item.choice = entries[i].defaultChoice;
                    break;
                
                // Slider rows are positioned, named and parented before their slider child is
                // measured; the code after the switch then applies the same placement again.
                case OptionType.Slider:
                    entryObject = Instantiate(listViewSliderPrefab);

                    // set entry position
                    Vector3 sposition = entryObject.transform.localPosition;
                    sposition.y = positionY;
                    entryObject.transform.localPosition = sposition;
                    entryObject.name = entries[i].heading;

                    // set entry as child of panel
                    entryObject.transform.SetParent(listViewPanelComponent.transform, false);
                    
                    // get slider component
                    RectTransform slider = entryObject.transform.FindChild("Slider_normal_disabled").gameObject.GetComponent<RectTransform>();
                    // Keeps the slider child's starting geometry: the absolute width, and
                    // offsetMin.x stored under initialxMax.
                    item.initialWidth = Mathf.Abs(slider.rect.width);
                    item.initialxMax = slider.offsetMin.x;
                    item.type = OptionType.Slider;
                    item.entryObject = entryObject;
                    item.steps = entries[i].steps;
                    // The slider starts at its top step, e.g. steps 10 gives sliderValue 9.
                    item.sliderValue = item.steps - 1;

                    break;
            }

            // set entry position
            Vector3 position = entryObject.transform.localPosition;
            position.y = positionY;
            entryObject.transform.localPosition = position;
            entryObject.name = entries[i].heading;
            
            // set entry as child of panel
            entryObject.transform.SetParent(listViewPanelComponent.transform, false);

            // set name
            foreach (Transform j in entryObject.transform)
            {
                Text textComponent = j.gameObject.GetComponent<Text>();
                if (textComponent != null)
                {
                    if (j.gameObject.name.Contains("Heading_"))
                    {
                        textComponent.fontSize = (int)Mathf.Lerp(minFontSize, maxFontSize, GameControl.control.gameData.aspectNormal);
                        textComponent.text = entries[i].heading;
                    }
                    // Slider rows get only their heading here; their value text is left unchanged.
                    if (item.type == OptionType.Choice && j.gameObject.name.Contains("Setting_"))
                    {
                        textComponent.fontSize = (int)Mathf.Lerp(minFontSize, maxFontSize, GameControl.control.gameData.aspectNormal);
                        textComponent.text = entries[i].choices[item.choice];
                    }
                }
            }

            positionY -= entryHeight + listMenuSpacing;
        }

        // setup button panel
        ButtonPanel buttonPanel = listViewPanelComponent.GetComponent<ButtonPanel>();
        buttonPanel.ResetButtons();
        buttonPanel.SetScrollable(listViewPanelComponent.transform.parent.gameObject, null, entryHeight + listMenuSpacing);
        buttonPanel.SetCallback(callback);
        buttonPanel.SetEnable(true);

        return items;
    }
}
